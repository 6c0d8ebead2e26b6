using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp;
using Sunny.UI;
using Obsalin.Shared;
using System.IO;
using Obsalin.Shared.Extensions;
using Serenity.Services;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Microsoft.CSharp.RuntimeBinder;
using WebView2.DevTools.Dom;
using Mapster;

namespace Obsalin;

public partial class FrmLamudiComPh : FrmWithCallBack
{
    private static CallSite<Action<CallSite, object, Account, string>> menuCallSite;

    private async void StartProcessing()
    {
        int step = 0;
        try
        {
            step = 1;
            if (string.IsNullOrEmpty(SaveToList.Text))
            {
                ShowWarningDialog(BaseConfig<CT>.Current.SelectListBeforeStart, false);
                return;
            }
            step = 2;
            BtnProses.Enabled = false;
            step = 3;
            Session.Category = Category.Text;
            Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
            Session.IsDebug = IsDebug.Checked;
            Session.IsLoadImage = IsLoadImages.Checked;
            step = 4;
            Session.LastProcess = global::Module1.SERT("", 2110479410);
            AddLog(BaseConfig<CT>.Current.Starting, global::Module1.SERT("鬨鬏鬇鬎", 836737889), true);
            if (menuCallSite == null)
            {
                menuCallSite = CallSite<Action<CallSite, object, Account, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(
                    CSharpBinderFlags.ResultDiscarded,
                    global::Module1.SERT("", 1214236076),
                    null,
                    typeof(FrmLamudiComPh),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                    }));
            }
            menuCallSite.Target(menuCallSite, FrmMenu, Account, global::Module1.SERT("乽", 1106136653));
            Log.ClearData();
            Result.ClearData();
            Session.Targets.Clear();
            if (LimitResults.Text == global::Module1.SERT("呾", 1983665230))
            {
                LimitResults.Text = global::Module1.SERT("혓혒", 1869993506);
            }
            Session.SearchKeyword = "";
            Session.Category = Category.Text;
            Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
            Session.ListIds = (from n in TreeviewHelper.Descendants(SaveToList.Nodes).Where((TreeNode n) => n.Checked)
                               select n.Name).ToList();
            Session.ListIdsStr = (from n in TreeviewHelper.Descendants(SaveToList.Nodes).Where((TreeNode n) => n.Checked)
                                  select n.Text).ToList();
            Session.IsDebug = IsDebug.Checked;
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnAddList.Enabled = false;
            BtnRefreshList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = false;
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            Session.Page = 1;
            Session.ScrollKe = 1;
            Session.IsProcessing = true;
            Session.IsStopScroll = false;
            BtnProses.Text = BaseConfig<CT>.Current.Stop;
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            step = 5;
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
            step = 6;
            await Browser.InitDriver("");
        }
        catch (Exception ex)
        {
            AddLog(string.Format(global::Module1.SERT("", 8634825), step, ex.Message), global::Module1.SERT("ﴆﴱﴱﴬﴱ", 1820065091), true);
        }
    }
}

public class RequestPost
{
    public string url { get; set; }

    public string id { get; set; }

    public string text { get; set; }

    public string type { get; set; }
}

public class DataList
{
    public string Name { get; set; }

    public string Url { get; set; }

    public string Location { get; set; }
}
