/*
 * Switches the form between an idle state and a running collection state, driven by shared Session
 * flags. AssignControled resumes a run by locking the option controls, turning the process button
 * into a stop button and calling GetDetail. StopProcessing reverses those settings, records the
 * update time and saves the session. AssignFilterUrls passes the configured URL filters to the
 * browser, and SaveStat advances the progress bar.
 */
using Microsoft.Win32;
using Microsoft.Web.WebView2.Core;
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Linq;
using AngleSharp.Html.Parser;
using Newtonsoft.Json.Linq;
using AngleSharp.Dom;
using System.Timers;
using System.Net.Mail;

namespace Obsalin
{
    public partial class FrmLamudiComPh : FrmWithCallBack
    {
        private void AssignControled()
        {
            BtnContinue.Visible = false;
            // A run resumes only when the last recorded process equals this encoded value;
            // otherwise the form just hides the continue button.
            if (Session.LastProcess == Module1.XorString("꜓ꜱ꜠꜐ꜱ꜠ꜵꜽꜸ", 1469294420))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;

                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;
                
                // Both periodic savers run only while collecting; StopProcessing turns them off again.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                // Called last, after the flags and controls are set, so collection starts with the
                // UI already locked.
                GetDetail();
            }
        }

        private void SetWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void AssignFilterUrls()
        {
            if (string.IsNullOrEmpty(Session.Cfg.FilterUrls) == false)
            {
                // StringSplitOptions.None keeps empty entries, so consecutive separators pass
                // empty filters through to InitFilterUrl.
                var filter_urls = Session.Cfg.FilterUrls.Split(Module1.XorString("ఀ", 1342966908), StringSplitOptions.None);
                Browser.InitFilterUrl(filter_urls, Microsoft.Web.WebView2.Core.CoreWebView2WebResourceContext.All);        
            }
        }           

        private void StopProcessing()
        {           
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when at least one result was collected.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            Session.LastUpdate = DateTime.UtcNow;
            // Called after LastUpdate is set, so the saved session carries the stop time.
            SaveSession(false);
        }

        private void SaveStat()
        {
            // Each call advances the bar by exactly one step.
            Progres.Value = Progres.Value + 1;
        }        
    }
}
