/*
 * Runs xUnit tests against the plug-in as the host would load it. Each test builds an AppPlugin
 * for one account, shows its template form, and reaches the form's private controls by reflection
 * to click buttons, fill fields and read results. A loopback HTTP server, started once for the
 * class, serves the detail pages: /a holds a tel: link, /b has no phone, and any other path is a
 * 404. Modal dialogs are handled by a timer armed with OnDialog before the click that opens them.
 * Pump spins the message loop until an async step is done. Several tests call Load again to check
 * that what the session saved comes back on a new form for the same account.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MiniExcelLibs;
using Obsalin;
using Obsalin.Shared;
using Sunny.UI;
using Xunit;

public class PluginTests : IDisposable
{
    /// <summary>
    /// Built once, on first use of the class, and shared by every test; its request loop runs for
    /// the life of the process.
    /// </summary>
    static readonly string Site = StartSite();
    readonly HostMenu menu = new HostMenu();
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets a fresh Guid code. Load keeps this
    /// account, so a reloaded form belongs to the same account.
    /// </summary>
    readonly Account account = new Account { Code = Guid.NewGuid().ToString("N"), Id = "7", Name = "Test" };
    AppPlugin plugin;
    FrmLamudiComPh frm;
    AppSession session;

    public PluginTests() => Load();

    /// <summary>
    /// Disposing the template also disposes the plug-in form that it hosts as a child control.
    /// </summary>
    public void Dispose() => plugin.PluginForm().Dispose();

    // A new plug-in for the same account, as the host builds it, with its template shown.
    void Load()
    {
        // The old template is disposed first, so only one copy of the form stays open. The session
        // is read again from the new form, so later asserts see what that form loaded.
        plugin?.PluginForm().Dispose();
        plugin = new AppPlugin(account, menu);
        frm = plugin.FrmPlugin;
        session = frm.Session;
        // Show raises the form's Load event, and DoEvents processes the queued messages before the
        // test continues.
        plugin.PluginForm().Show();
        Application.DoEvents();
    }

    /// <summary>
    /// A wrong field name makes GetField return null, and GetValue then throws
    /// NullReferenceException. A field of another type fails the cast.
    /// </summary>
    static T F<T>(object form, string name) =>
        (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    static void Click(object form, string name) => F<Button>(form, name).PerformClick();

    // Acts on the next modal dialog once it is open.
    static void OnDialog(Action<Form> act)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // LastOrDefault picks the most recently opened modal form.
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            timer.Dispose();
            act(dialog);
        };
        timer.Start();
    }

    static void Pump(Func<bool> done)
    {
        // Waits at most 400 × 25 ms, about 10 s, while letting queued messages run. The final
        // assert fails the test if done is still false.
        for (int i = 0; i < 400 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(25);
        }
        Assert.True(done());
    }

    static string StartSite()
    {
        // Binding port 0 lets the system pick a free port. The port is then released for
        // HttpListener, which needs a fixed prefix.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string site = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(site);
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                var c = listener.GetContext();
                string body = c.Request.Url.AbsolutePath == "/a" ? "<a href='tel:+639171234567'>Call</a>"
                    : c.Request.Url.AbsolutePath == "/b" ? "<p>No phone</p>" : null;
                // The status is set before the body is written, since HttpListener sends the
                // headers with the response and they can't be changed afterwards.
                c.Response.StatusCode = body == null ? 404 : 200;
                var bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }
        });
        // Under Mono the listener must read the system code page before AngleSharp registers its
        // code-page provider, which asks Windows for it.
        new WebClient().DownloadString(site + "b");
        return site;
    }

    /// <summary>
    /// Adds a checked node with key L1. The Start test expects that key back in session.ListIds.
    /// </summary>
    void CheckList() => F<UIComboTreeView>(frm, "SaveToList").Nodes.Add("L1", "Leads").Checked = true;

    /// <summary>
    /// Adds detail targets straight to the session, named after their path, so results can be
    /// matched by name, e.g. "a" with Url Site + "a".
    /// </summary>
    void Targets(params string[] paths) =>
        session.Targets.AddRange(paths.Select(p => new LeadTarget { Name = p, Url = Site + p, Location = "Manila" }));

    [Fact]
    public void LoadsInTheHost()
    {
        // The expected name is the account Code followed by its Id "7", with the plug-in form
        // sitting inside the template.
        Assert.Equal(account.Code + "7", plugin.Name());
        Assert.Same(plugin.PluginForm(), frm.Parent);
        Assert.Equal(session.Category, F<UITextBox>(frm, "Category").Text);
    }

    [Fact]
    public async Task StartLocksTellsTheHostAndFiltersTheBrowser()
    {
        CheckList();
        session.Cfg.FilterUrls = "adservice";
        F<DataGridList<Lead>>(frm, "Result").AddData(new Lead());
        await plugin.Start();
        Assert.True(session.IsProcessing);
        // The host menu is expected to record exactly one dynamic call, with the account as its
        // first argument.
        Assert.Same(account, menu.Calls.Single()[0]);
        Assert.Empty(session.Results);
        Assert.Equal(new[] { "L1" }, session.ListIds);
        Assert.False(F<UITextBox>(frm, "Category").Enabled);
        Assert.Equal(CT.Current.Stop, F<Button>(frm, "BtnProses").Text);
        Assert.True(F<System.Windows.Forms.Timer>(frm, "timerSaveToDb").Enabled);
        Assert.Equal(new[] { "adservice" }, F<BrowserView>(frm, "Browser").FilterUrls);
        // After a reload, the checked list id is still expected in the session.
        Load();
        Assert.Equal(new[] { "L1" }, session.ListIds);
    }

    [Fact]
    public void StartWithNoListCheckedWarnsAndChangesNothing()
    {
        // The warning is modal, so it is closed as soon as it opens. Start is left unawaited, and
        // the asserts expect no state to have changed.
        OnDialog(d => d.Close());
        plugin.Start();
        Assert.False(session.IsProcessing);
        Assert.Empty(menu.Calls);
        Assert.True(F<UITextBox>(frm, "Category").Enabled);
        Assert.Equal(CT.Current.Start, F<Button>(frm, "BtnProses").Text);
    }

    [Fact]
    public void ProsesStartsThenStops()
    {
        CheckList();
        Click(frm, "BtnProses");
        Assert.True(session.IsProcessing);
        Click(frm, "BtnProses");
        Assert.False(session.IsProcessing);
        Assert.True(F<UITextBox>(frm, "Category").Enabled);
        Assert.Equal(CT.Current.Start, F<Button>(frm, "BtnProses").Text);
        Assert.False(F<System.Windows.Forms.Timer>(frm, "timerSaveSetting").Enabled);
        // The test expects a limit that is not a number to leave BtnProses enabled.
        F<UITextBox>(frm, "LimitResults").Text = "abc";
        Click(frm, "BtnProses");
        Assert.True(F<Button>(frm, "BtnProses").Enabled);
    }

    [Fact]
    public void StopClosesTheForm()
    {
        plugin.Stop();
        Assert.True(frm.IsDisposed);
    }

    [Fact]
    public void ResetCountZeroesTheCounts()
    {
        session.JmlInsert = session.JmlUpdate = session.JmlIgnored = 3;
        plugin.ResetCount();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
    }

    /// <summary>
    /// Calls the private GetDetail directly, bypassing Start, and returns its Task unawaited. Tests
    /// then pump until the session shows the run has ended.
    /// </summary>
    Task GetDetail() => (Task)typeof(FrmLamudiComPh).GetMethod("GetDetail", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null);

    [Fact]
    public void DetailRunCutShortResumesOnANewForm()
    {
        Targets("a", "b");
        session.Cfg.IsSaveOnlyHasPhone = true;
        // Clearing IsProcessing lets the run end early. LastProcess is then set back to the detail
        // stage and saved, so the next form finds an unfinished detail step.
        session.IsProcessing = true;
        GetDetail();
        string detailStage = session.LastProcess;
        session.IsProcessing = false;
        Pump(() => session.LastProcess == "");
        session.LastProcess = detailStage;
        frm.SaveSession(false);

        Load();
        // On the new form the run is expected to resume by itself. It should keep only a (phone
        // +639171234567), count b as ignored because only leads with phones are saved, and show
        // the bar at 2 of 2.
        Pump(() => session.LastProcess == "");
        var lead = Assert.Single(F<DataGridList<Lead>>(frm, "Result").Datas);
        Assert.Equal(new[] { Site + "a", "Manila", "+639171234567" }, new[] { lead.Url, lead.Location, lead.Phone });
        Assert.Equal(1, session.JmlIgnored);
        var bar = F<ProgressBar>(frm, "Progres");
        Assert.Equal(new[] { 2, 2 }, new[] { bar.Value, bar.Maximum });
        Assert.Equal(CT.Current.Start, F<Button>(frm, "BtnProses").Text);
    }

    [Fact]
    public void DetailLogsAnUnreadablePageAndGoesOn()
    {
        Targets("a", "missing", "b");
        // Both detail intervals are 0. The 404 page for "missing" is expected to be logged with
        // its URL and skipped, so a and b give 2 inserts.
        session.Cfg.IntervalDetailMin = session.Cfg.IntervalDetailMax = 0;
        session.IsProcessing = true;
        GetDetail();
        Pump(() => !session.IsProcessing);
        Assert.Equal(new[] { "a", "b" }, session.Results.Select(r => r.Name));
        Assert.Equal(2, session.JmlInsert);
        Assert.Contains(session.Logs, l => l.Message.Contains(Site + "missing"));
    }

    [Fact]
    public void AddedListComesBackOnLoadAndRefresh()
    {
        // Types the list name into the input dialog's only TextBox and accepts it.
        OnDialog(d => { d.Controls.OfType<TextBox>().Single().Text = "Hot leads"; d.AcceptButton.PerformClick(); });
        Click(frm, "BtnAddList");
        frm.SaveSession(false);
        Load();
        Click(frm, "BtnRefreshList");
        var node = F<UIComboTreeView>(frm, "SaveToList").Nodes.Cast<TreeNode>().Single();
        Assert.True(node.Checked);
        Assert.Equal("Hot leads", node.Text);
    }

    [Fact]
    public void ExportSavesTheLeadsToXlsx()
    {
        // Using the account code in the file name keeps the path distinct for each test.
        string file = Path.Combine(Path.GetTempPath(), account.Code + ".xlsx");
        session.Results.Add(new Lead { Name = "House", Phone = "+63917" });
        frm.SaveSession(false);
        Load();
        OnDialog(d =>
        {
            // The first editable ComboBox in the export dialog takes the target path.
            d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            d.AcceptButton.PerformClick();
        });
        Click(frm, "BtnExportToExcel");
        // MiniExcel maps the sheet's header row to Lead properties by name.
        var row = MiniExcel.Query<Lead>(file).Single();
        Assert.Equal("House", row.Name);
        Assert.Equal("+63917", row.Phone);
    }

    [Fact]
    public void OptionsOkStoresWhatWasTyped()
    {
        OnDialog(d =>
        {
            F<TextBox>(d, "Username").Text = "agent";
            F<TextBox>(d, "Password").Text = "secret";
            F<TextBox>(d, "IntervalDetailMax").Text = "9";
            F<TextBox>(d, "FilterUrls").Text = "ads";
            d.AcceptButton.PerformClick();
        });
        Click(frm, "BtnOtherOptions");
        Load();
        Assert.Equal(9, session.Cfg.IntervalDetailMax);
        // The stored password is expected to differ from what was typed, while the reopened dialog
        // shows the typed text again.
        Assert.NotEqual("secret", session.Cfg.Password);
        OnDialog(d =>
        {
            Assert.Equal("secret", F<TextBox>(d, "Password").Text);
            Assert.Equal("agent", F<TextBox>(d, "Username").Text);
            Assert.Equal("ads", F<TextBox>(d, "FilterUrls").Text);
            d.Close();
        });
        Click(frm, "BtnOtherOptions");
    }

    [Fact]
    public void OptionsResetAndANonNumberInterval()
    {
        session.Cfg.Username = "agent";
        session.Cfg.IntervalListMin = 3;
        OnDialog(d =>
        {
            // Reset is expected to clear Username and set IntervalListMin back to "1". Accepting
            // with "abc" is expected to leave the stored value at 3.
            Click(d, "BtnReset");
            Assert.Equal("", F<TextBox>(d, "Username").Text);
            Assert.Equal("1", F<TextBox>(d, "IntervalListMin").Text);
            F<TextBox>(d, "IntervalListMin").Text = "abc";
            d.AcceptButton.PerformClick();
        });
        Click(frm, "BtnOtherOptions");
        Assert.Equal(3, session.Cfg.IntervalListMin);
    }
}
