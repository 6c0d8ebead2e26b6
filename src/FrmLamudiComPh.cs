/*
 * A form that collects contact leads from a list of target pages and keeps its state in a
 * per-account JSON session next to the executable. The constructor restores that session, or
 * creates a new one, and fills the controls and the result and log grids from it. StartProcessing
 * copies the control values back into the session, clears the previous run, sets IsProcessing and
 * starts the browser. GetDetail then reads each target's page, takes its phone link and adds a
 * lead, pausing a random time between pages. Both loops read the shared IsProcessing flag, so
 * clearing it stops the run between pages.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp;
using Sunny.UI;
using Obsalin.Shared;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Microsoft.CSharp.RuntimeBinder;

namespace Obsalin;

public partial class FrmLamudiComPh : FrmWithCallBack
{
    /// <summary>
    /// Static, so a single call site serves every open form; StartProcessing creates it on first
    /// use and then reuses it to call a member on the dynamic FrmMenu.
    /// </summary>
    private static CallSite<Action<CallSite, object, Account, string>> menuCallSite;

    public Account Account;
    public dynamic FrmMenu;
    public AppSession Session;

    /// <summary>
    /// The account's Code and Id are joined with no separator; for example, Code "X" and Id "12"
    /// give X12.json.
    /// </summary>
    private string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Account.Code + Account.Id + ".json");

    public FrmLamudiComPh(Account account, dynamic frmMenu)
    {
        InitializeComponent();
        Account = account;
        FrmMenu = frmMenu;
        // A missing file gives a fresh session with default settings, so a first run needs no
        // file.
        Session = File.Exists(SessionFile)
            ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
            : new AppSession(account.Code, account.Name, new AppSettings());
        // Nothing collects until Start, or AssignControled on load, says so.
        Session.IsProcessing = false;
        Category.Text = Session.Category;
        LimitResults.Text = Session.TargetLimit.ToString();
        IsDebug.Checked = Session.IsDebug;
        IsLoadImages.Checked = Session.IsLoadImage;
        Result.AddData(Session.Results.ToArray());
        Log.AddData(Session.Logs.ToArray());
        // Called after both grids are filled, so the session gets the grids' data with the
        // restored rows already in it.
        Session.SetData(Result.Datas, Log.Datas);
        BtnExportToExcel.Visible = Result.Datas.Count > 0;
        FillLists();
    }

    public void Start()
    {
        StartProcessing();
    }

    /// <summary>
    /// Zeroes the inserted, updated and ignored counters.
    /// </summary>
    public void ResetCount()
    {
        Session.JmlInsert = 0;
        Session.JmlUpdate = 0;
        Session.JmlIgnored = 0;
    }

    /// <summary>
    /// Writes the whole session over the previous file.
    /// </summary>
    public void SaveSession(bool force)
    {
        File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session));
    }

    public void AddLog(string message, string type, bool show)
    {
        Log.AddData(new Log { Time = DateTime.Now, Type = type, Message = message });
    }

    /// <summary>
    /// Reads the page of each target that has no lead yet, one after another, until the run is
    /// stopped; a run cut short resumes on the next load (AssignControled).
    /// </summary>
    private async Task GetDetail()
    {
        Session.LastProcess = global::Module1.XorString("꜓ꜱ꜠꜐ꜱ꜠ꜵꜽꜸ", 1469294420);
        // A target counts as done once some result has the same Url. For example, 10 targets with
        // 4 already in the results leave 6, and the progress bar starts at 4 of 10.
        var targets = Session.Targets.Where(t => Result.Datas.All(r => r.Url != t.Url)).ToList();
        Progres.Maximum = Session.Targets.Count;
        Progres.Value = Session.Targets.Count - targets.Count;
        // The default loader lets OpenAsync fetch pages over HTTP.
        var context = BrowsingContext.New(Configuration.Default.WithDefaultLoader());
        var random = new Random();
        foreach (var target in targets)
        {
            // Checked before each page, so a stop lets the current page finish and then ends the
            // loop.
            if (Session.IsProcessing == false) break;
            try
            {
                var page = await context.OpenAsync(target.Url);
                // The loader answers an unreachable page with an empty document.
                if (page.StatusCode != HttpStatusCode.OK || page.Source.Length == 0)
                    throw new WebException("The page could not be read.");
                // Takes the first tel: link and strips its four-character "tel:" prefix, so
                // "tel:12345" gives "12345". A page with no such link gives null.
                var phone = page.QuerySelector("a[href^='tel:']")?.GetAttribute("href").Substring(4);
                // When only leads with a phone are kept, a page without one is counted as ignored
                // and no result is added.
                if (Session.Cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(phone))
                {
                    Session.JmlIgnored++;
                }
                else
                {
                    Result.AddData(new Lead { Name = target.Name, Url = target.Url, Location = target.Location, Phone = phone });
                    Session.JmlInsert++;
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the loop goes on. The target gets no result, so the next
                // run tries it again.
                AddLog(target.Url + " " + ex.Message, global::Module1.XorString("ﴆﴱﴱﴬﴱ", 1820065091), true);
            }
            SaveStat();
            // There is no pause after the last target or once the run has been stopped.
            if (target != targets.Last() && Session.IsProcessing)
            {
                Waiting.Visible = true;
                // Next's upper bound is exclusive, hence the +1. With Min 3 and Max 5 the pause is
                // 3, 4 or 5 seconds. Math.Max keeps the interval at least 1 ms when 0 is drawn.
                TimerWaiting.Interval = Math.Max(1, 1000 * random.Next(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax + 1));
                TimerWaiting.Start();
                while (TimerWaiting.Enabled) await Task.Delay(100);
            }
        }
        // Runs whether the loop ended by finishing or by a stop.
        Session.LastProcess = "";
        StopProcessing();
    }

    private void FillLists()
    {
        // ListIds and ListIdsStr are parallel lists: index i pairs a node's Name with its
        // displayed Text, so both must hold the same number of entries.
        SaveToList.Nodes.Clear();
        for (int i = 0; i < Session.ListIds.Count; i++)
            SaveToList.Nodes.Add(Session.ListIds[i], Session.ListIdsStr[i]).Checked = true;
    }

    private void FrmLamudiComPh_Load(object sender, EventArgs e)
    {
        AssignControled();
    }

    private void BtnProses_Click(object sender, EventArgs e)
    {
        // One button both starts and stops a run, depending on IsProcessing.
        if (Session.IsProcessing) StopProcessing();
        else StartProcessing();
    }

    private void TimerSave_Tick(object sender, EventArgs e)
    {
        // Saves periodically only while a run is in progress.
        if (Session.IsProcessing) SaveSession(false);
    }

    private void TimerWaiting_Tick(object sender, EventArgs e)
    {
        SetWaiting();
    }

    private void BtnRefreshList_Click(object sender, EventArgs e)
    {
        FillLists();
    }

    private void BtnAddList_Click(object sender, EventArgs e)
    {
        string name = "";
        // A cancelled dialog or an empty name adds nothing.
        if (ShowInputStringDialog(ref name, BaseConfig<CT>.Current.ListName) == false || name == "") return;
        // The "N" format gives 32 hex digits without dashes.
        string id = Guid.NewGuid().ToString("N");
        Session.ListIds.Add(id);
        Session.ListIdsStr.Add(name);
        SaveToList.Nodes.Add(id, name).Checked = true;
    }

    private void BtnOtherOptions_Click(object sender, EventArgs e)
    {
        using var frm = new FrmIndonetworkCoIdSetting(Session);
        // The session is saved only when the settings dialog returns OK.
        if (frm.ShowDialog(this) == DialogResult.OK) SaveSession(false);
    }

    private void BtnExportToExcel_Click(object sender, EventArgs e)
    {
        using var dialog = new SaveFileDialog { Filter = "Excel|*.xlsx", DefaultExt = "xlsx" };
        if (dialog.ShowDialog(this) == DialogResult.OK)
            MiniExcelLibs.MiniExcel.SaveAs(dialog.FileName, Result.Datas, overwriteFile: true);
    }

    /// <summary>
    /// async void, so every failure is caught here. step records how far setup got, for the error
    /// log.
    /// </summary>
    private async void StartProcessing()
    {
        int step = 0;
        try
        {
            step = 1;
            // An empty selection in the list picker stops the start with a warning.
            if (string.IsNullOrEmpty(SaveToList.Text))
            {
                ShowWarningDialog(BaseConfig<CT>.Current.SelectListBeforeStart, false);
                return;
            }
            step = 2;
            // Disabled while setup awaits and enabled again at the end, so a second click can't
            // start a parallel run.
            BtnProses.Enabled = false;
            step = 3;
            Session.Category = Category.Text;
            Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
            Session.IsDebug = IsDebug.Checked;
            Session.IsLoadImage = IsLoadImages.Checked;
            step = 4;
            Session.LastProcess = global::Module1.XorString("", 2110479410);
            AddLog(BaseConfig<CT>.Current.Starting, global::Module1.XorString("鬨鬏鬇鬎", 836737889), true);
            // Created lazily on the first start.
            if (menuCallSite == null)
            {
                menuCallSite = CallSite<Action<CallSite, object, Account, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(
                    CSharpBinderFlags.ResultDiscarded,
                    global::Module1.XorString("", 1214236076),
                    null,
                    typeof(FrmLamudiComPh),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                    }));
            }
            menuCallSite.Target(menuCallSite, FrmMenu, Account, global::Module1.XorString("乽", 1106136653));
            // A new run clears the previous log, results and targets, so GetDetail will treat
            // every target as not yet done.
            Log.ClearData();
            Result.ClearData();
            Session.Targets.Clear();
            if (LimitResults.Text == global::Module1.XorString("呾", 1983665230))
            {
                LimitResults.Text = global::Module1.XorString("혓혒", 1869993506);
            }
            Session.SearchKeyword = "";
            Session.Category = Category.Text;
            Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
            // Both lists take the checked nodes at every depth in the same order, which keeps
            // their indices paired for FillLists.
            Session.ListIds = (from n in TreeviewHelper.Descendants(SaveToList.Nodes).Where((TreeNode n) => n.Checked)
                               select n.Name).ToList();
            Session.ListIdsStr = (from n in TreeviewHelper.Descendants(SaveToList.Nodes).Where((TreeNode n) => n.Checked)
                                  select n.Text).ToList();
            Session.IsDebug = IsDebug.Checked;
            // Inputs stay locked while the run is in progress.
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnAddList.Enabled = false;
            BtnRefreshList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = false;
            // The results were just cleared, so the export button is hidden here.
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
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
            step = 6;
            // The browser must be initialised before AssignFilterUrls runs.
            await Browser.InitDriver("");
            AssignFilterUrls();
            BtnProses.Enabled = true;
        }
        catch (Exception ex)
        {
            // The log entry gives the step reached and the exception message, and the run is then
            // stopped.
            AddLog(string.Format(global::Module1.XorString("", 8634825), step, ex.Message), global::Module1.XorString("ﴆﴱﴱﴬﴱ", 1820065091), true);
            StopProcessing();
        }
    }
}

/// <summary>
/// Holds four strings. Serialized with Json.NET's default settings, its lowercase property names
/// become the keys as written.
/// </summary>
public class RequestPost
{
    public string url { get; set; }

    public string id { get; set; }

    public string text { get; set; }

    public string type { get; set; }
}

/// <summary>
/// Holds the name, url and location of a listing, the same three fields GetDetail copies from each
/// target into a lead.
/// </summary>
public class DataList
{
    public string Name { get; set; }

    public string Url { get; set; }

    public string Location { get; set; }
}
