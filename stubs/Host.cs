/*
 * Stand-in for the host program that loads the plug-in (not to be had): the plug-in interface,
 * the account, the template form that shows the plug-in's form inside it, and the host's menu,
 * which the plug-in calls through a dynamic call site and which only notes each call.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        void Stop();
        void ResetCount();
        Task Start();
    }

    public class Account
    {
        public string Code { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, object frmMenu, Form plugin)
        {
            Text = account.Name;
            ClientSize = plugin.ClientSize;
            plugin.TopLevel = false;
            plugin.FormBorderStyle = FormBorderStyle.None;
            plugin.Dock = DockStyle.Fill;
            Controls.Add(plugin);
            plugin.Show();
        }
    }

    public class HostMenu : DynamicObject
    {
        public readonly List<object[]> Calls = new List<object[]>();

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Calls.Add(args);
            result = null;
            return true;
        }
    }
}
