using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        private void InitializeComponent()
        {
            Tab1 = new UITabControl();
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            LblLogin = new UILabel();
            LblUsername = new UILabel();
            Username = new UITextBox();
            LblPassword = new UILabel();
            Password = new UITextBox();
            BtnReset = new UISymbolButton();
            LblOptions = new UILabel();
            IsSaveOnlyHasPhone = new UICheckBox();
            LblPhoneFormat = new UILabel();
            PhoneFormat = new UIComboBox();
            LblFilterPhoneInitial = new UILabel();
            FilterPhoneInitial = new UITextBox();
            FilterPhoneInitialInfo = new UILabel();
            LblInterval = new UILabel();
            LblIntervalList = new UILabel();
            IntervalListMin = new UITextBox();
            uiLabel11 = new UILabel();
            IntervalListMax = new UITextBox();
            LblSecond1 = new UILabel();
            LblIntervalNextPage = new UILabel();
            IntervalNextPageMin = new UITextBox();
            uiLabel7 = new UILabel();
            IntervalNextPageMax = new UITextBox();
            LblSecond2 = new UILabel();
            LblIntervalDetail = new UILabel();
            IntervalDetailMin = new UITextBox();
            uiLabel1 = new UILabel();
            IntervalDetailMax = new UITextBox();
            LblSecond3 = new UILabel();
            LblFilterUrls = new UILabel();
            FilterUrls = new UITextBox();
            Tab1.SuspendLayout();
            SuspendLayout();
            // 
            // Tab1
            // 
            Tab1.Controls.AddRange(new Control[] { TabOptions, TabFilters });
            Tab1.Location = new Point(10, 10);
            Tab1.Size = new Size(460, 380);
            // 
            // TabOptions
            // 
            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, BtnReset,
                LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial,
                FilterPhoneInitialInfo, LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3 });
            LblLogin.Location = new Point(10, 10);
            LblUsername.Location = new Point(10, 38);
            Username.Location = new Point(130, 35);
            Username.Size = new Size(200, 25);
            LblPassword.Location = new Point(10, 68);
            Password.Location = new Point(130, 65);
            Password.Size = new Size(200, 25);
            Password.UseSystemPasswordChar = true;
            BtnReset.Location = new Point(340, 10);
            BtnReset.Size = new Size(105, 30);
            BtnReset.Click += BtnReset_Click;
            LblOptions.Location = new Point(10, 100);
            IsSaveOnlyHasPhone.Location = new Point(10, 125);
            IsSaveOnlyHasPhone.Size = new Size(320, 25);
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            LblPhoneFormat.Location = new Point(10, 158);
            LblPhoneFormat.Text = "Phone format";
            PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            PhoneFormat.Items.AddRange(new object[] { new AppSettings().PhoneFormat });
            PhoneFormat.Location = new Point(130, 155);
            PhoneFormat.Size = new Size(200, 25);
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            LblFilterPhoneInitial.Location = new Point(10, 188);
            LblFilterPhoneInitial.Text = "Phone initial";
            FilterPhoneInitial.Location = new Point(130, 185);
            FilterPhoneInitial.Size = new Size(200, 25);
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            FilterPhoneInitialInfo.Location = new Point(130, 212);
            FilterPhoneInitialInfo.Size = new Size(310, 23);
            LblInterval.Location = new Point(10, 240);
            LblIntervalList.Location = new Point(10, 268);
            IntervalListMin.Location = new Point(130, 265);
            IntervalListMin.Size = new Size(50, 25);
            uiLabel11.Location = new Point(185, 268);
            uiLabel11.Size = new Size(15, 23);
            uiLabel11.Text = "-";
            IntervalListMax.Location = new Point(200, 265);
            IntervalListMax.Size = new Size(50, 25);
            LblSecond1.Location = new Point(260, 268);
            LblIntervalNextPage.Location = new Point(10, 298);
            IntervalNextPageMin.Location = new Point(130, 295);
            IntervalNextPageMin.Size = new Size(50, 25);
            uiLabel7.Location = new Point(185, 298);
            uiLabel7.Size = new Size(15, 23);
            uiLabel7.Text = "-";
            IntervalNextPageMax.Location = new Point(200, 295);
            IntervalNextPageMax.Size = new Size(50, 25);
            LblSecond2.Location = new Point(260, 298);
            LblIntervalDetail.Location = new Point(10, 328);
            IntervalDetailMin.Location = new Point(130, 325);
            IntervalDetailMin.Size = new Size(50, 25);
            uiLabel1.Location = new Point(185, 328);
            uiLabel1.Size = new Size(15, 23);
            uiLabel1.Text = "-";
            IntervalDetailMax.Location = new Point(200, 325);
            IntervalDetailMax.Size = new Size(50, 25);
            LblSecond3.Location = new Point(260, 328);
            // 
            // TabFilters
            // 
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            LblFilterUrls.Location = new Point(10, 10);
            LblFilterUrls.Size = new Size(300, 23);
            FilterUrls.Location = new Point(10, 35);
            FilterUrls.Multiline = true;
            FilterUrls.Size = new Size(430, 300);
            // 
            // FrmIndonetworkCoIdSetting
            // 
            ClientSize = new Size(480, 440);
            Controls.Add(Tab1);
            btnOK.Click += btnOK_Click;
            Load += FrmIndonetworkCoIdSetting_Load;
            Tab1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
