/*
 * Stand-in for Sunny.UI (not served): thin WinForms subclasses of the controls the plug-in uses.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsalin.Shared;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowWarningDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public bool ShowInputStringDialog(ref string value, string desc)
        {
            using var frm = new UIEditForm { Text = desc };
            var input = new UITextBox { Text = value, Location = new Point(10, 10), Width = 260 };
            frm.Controls.Add(input);
            if (frm.ShowDialog(this) != DialogResult.OK) return false;
            value = input.Text;
            return true;
        }
    }

    public class UIEditForm : UIForm
    {
        protected UISymbolButton btnOK = new UISymbolButton { Text = "OK", DialogResult = DialogResult.OK };
        protected UISymbolButton btnCancel = new UISymbolButton { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 80);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(buttons);
        }
    }

    public class UITabControl : TabControl { }

    public class UITextBox : TextBox { }

    public class UILabel : Label { }

    public class UISymbolButton : Button { }

    public class UICheckBox : CheckBox { }

    public class UIComboBox : ComboBox { }

    public class UIProcessBar : ProgressBar { }

    /// <summary>
    /// Unlike Sunny.UI, whose UIComboTreeView is a drop-down box that opens its tree in a popup,
    /// this stub is a plain TreeView laid out on the form with check boxes turned on.
    /// </summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        // The checked lists, as the combo shows them.
        public override string Text
        {
            get => string.Join("; ", TreeviewHelper.Descendants(Nodes).Where(n => n.Checked).Select(n => n.Text));
            set { }
        }
    }
}
