/*
 * A settings window that edits Session.Cfg for the Indonetwork scraper: connection login, whether
 * to keep only entries with a phone, delays between list, next-page and detail requests, blocked
 * URL filters, and a phone-prefix filter. On Load, SetCfg copies the stored settings into the
 * controls. Only then is SdhInit set, so the phone-prefix preview is not rebuilt while the
 * controls are being filled. The OK handler parses the controls back into Cfg. Reset refills the
 * controls from a fresh AppSettings. The form registers itself for retranslation, and
 * TranslateForm pulls every caption from CT.Current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Obsalin;

using Sunny.UI;
using static Extensions;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        /// <summary>
        /// Supplies Cfg, the settings object this form writes. Some handlers write to it at once,
        /// not only the OK button.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has run SetCfg. While it is false, change events from SetCfg do
        /// not rebuild the phone-prefix preview.
        /// </summary>
        private bool SdhInit = false;
        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        /// <summary>
        /// The tab pages take the form's BackColor. The form is added to App.TranslateForms before
        /// its first translation.
        /// </summary>
        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// Writes the selected format into Cfg at once, even while SetCfg is filling the controls.
        /// The preview is rebuilt only after Load.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (SdhInit)
                SetFilterPhoneInitial();
        }
        /// <summary>
        /// The order matters. The preview refreshes from SetCfg's change events were skipped, so
        /// one explicit refresh follows once SdhInit is true.
        /// </summary>
        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);

            SdhInit = true;
            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Fills the controls with defaults but does not replace Session.Cfg. The handlers that
        /// write straight to Cfg (the phone format and the checkbox) still fire, so those two
        /// defaults take effect at once. The rest wait for OK.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        /// <summary>
        /// Writes straight to Cfg without waiting for OK.
        /// </summary>
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records progress for the log message: 0 while copying the phone settings, 2 during
            // text adjustments, and 3 while parsing and assigning.
            int step = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;
                // A box holding one specific value is replaced by a fixed substitute before
                // parsing. FilterUrls loses one trailing character when it ends with a specific
                // one.
                if (IntervalListMin.Text == "荪") IntervalListMin.Text = "隮";
                if (IntervalListMax.Text == "\uF17F") IntervalListMax.Text = "龮";
                if (IntervalNextPageMin.Text == "芤") IntervalNextPageMin.Text = "酵";
                if (IntervalNextPageMax.Text == "桊") IntervalNextPageMax.Text = "˱";
                if (IntervalDetailMin.Text == "\uEC18") IntervalDetailMin.Text = "귳";
                if (IntervalDetailMax.Text == "쁉") IntervalDetailMax.Text = "唲";
                if (StringHelper.Right(FilterUrls.Text, 1) == "꾾") FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);

                step = 3;

                Session.Cfg.Username = Username.Text;
                // Stored encrypted. SetCfg reverses this with DecryptRSA.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on non-numeric or out-of-range text. The catch then logs
                // the step, and fields after the failing line keep their old values. For example,
                // if IntervalListMax holds "abc", IntervalListMin is saved but LastUpdate is not
                // stamped.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Stamped in UTC only after every assignment has succeeded.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug(string.Format("  >> {0} {1}", step, ex.Message), "흶흑흙흐");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit)
                SetFilterPhoneInitial();
        }

        /// <summary>
        /// Fills the controls from the given settings without assigning them to Session. The
        /// password box is cleared first, so an empty stored password leaves it blank instead of
        /// keeping the old text.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password)==false)
                Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            // The Options text serves as the window title, the tab caption and the section label.
            CT c = CT.Current;

            Text = c.Options;
            TabOptions.Text = c.Options;
            TabFilters.Text = c.Filters;
            LblLogin.Text = c.Login;
            LblUsername.Text = c.Username;
            LblPassword.Text = c.Password;
            LblOptions.Text = c.Options;
            IsSaveOnlyHasPhone.Text = c.IsSaveOnlyHasPhone;
            LblInterval.Text = c.Interval;
            LblIntervalList.Text = c.GetList;
            LblIntervalNextPage.Text = c.NextPage;
            LblIntervalDetail.Text = c.GetDetail;
            LblSecond1.Text = c.Seconds;
            LblSecond2.Text = c.Seconds;
            LblSecond3.Text = c.Seconds;
            LblFilterUrls.Text = c.FilterBlockedUrls;
            BtnReset.Text = c.ResetDefault;
        }
        /// <summary>
        /// Removes one character from the prefix text, saves the result to Cfg, and builds the
        /// preview. It takes the part of PhoneFormat.Text between two markers, then adds that part
        /// and a fixed suffix to each piece of the prefix text split on a separator. The entries
        /// are joined into one string, so a prefix text with two pieces gives two entries.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string info = "";
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("㯪", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text)==false)
                {
                    string sPhoneFormat = StringHelper.GetBetween(PhoneFormat.Text, "ᝃ", "쐭");
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        var split = Extensions.Split(FilterPhoneInitial.Text, "矛", StringSplitOptions.None);

                        var list = new List<string>();
                        foreach (var val in split)
                        {
                            list.Add(sPhoneFormat + val + "ꥍꥍ");
                        }
                        info = string.Join("⟠⟬", list);
                    }
                }
            }
            catch(Exception ex)
            {
                // On any failure the preview stays empty and only the translated caption is shown.
                App.Debug("채娋 " + ex.Message, "");
            }

            // The translated phone-initial caption always appears, with the preview placed before
            // it when one was built.
            FilterPhoneInitialInfo.Text = info + "턃턍" + CT.Current.PhoneInitial;
        }

        /// <summary>
        /// Releases the designer's components container, then lets the base form dispose of the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
