using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsalin.Shared;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmLamudiComPh
    {
        private IContainer components = null;
        private UILabel LblCategory;
        private UITextBox Category;
        private UILabel LblLimitResults;
        private UITextBox LimitResults;
        private UICheckBox IsDebug;
        private UICheckBox IsLoadImages;
        private UILabel LblSaveToList;
        private UIComboTreeView SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UISymbolButton BtnOtherOptions;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnExportToExcel;
        private UIProcessBar Progres;
        private UILabel Waiting;
        private UITabControl Tabs;
        private TabPage TabResult;
        private TabPage TabLog;
        private TabPage TabBrowser;
        private DataGridList<Lead> Result;
        private DataGridList<Log> Log;
        private BrowserView Browser;
        private Timer TimerWaiting;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            LblCategory = new UILabel();
            Category = new UITextBox();
            LblLimitResults = new UILabel();
            LimitResults = new UITextBox();
            IsDebug = new UICheckBox();
            IsLoadImages = new UICheckBox();
            LblSaveToList = new UILabel();
            SaveToList = new UIComboTreeView();
            BtnAddList = new UISymbolButton();
            BtnRefreshList = new UISymbolButton();
            BtnOtherOptions = new UISymbolButton();
            BtnActions = new UISymbolButton();
            BtnProses = new UISymbolButton();
            BtnContinue = new UISymbolButton();
            BtnExportToExcel = new UISymbolButton();
            Progres = new UIProcessBar();
            Waiting = new UILabel();
            Tabs = new UITabControl();
            TabResult = new TabPage();
            TabLog = new TabPage();
            TabBrowser = new TabPage();
            Result = new DataGridList<Lead>();
            Log = new DataGridList<Log>();
            Browser = new BrowserView();
            TimerWaiting = new Timer(components);
            timerSaveSetting = new Timer(components);
            timerSaveToDb = new Timer(components);
            Tabs.SuspendLayout();
            SuspendLayout();
            // 
            // left column
            // 
            LblCategory.Location = new Point(10, 10);
            LblCategory.Text = "Category";
            Category.Location = new Point(10, 32);
            Category.Size = new Size(240, 25);
            LblLimitResults.Location = new Point(10, 64);
            LblLimitResults.Text = "Limit";
            LimitResults.Location = new Point(10, 86);
            LimitResults.Size = new Size(70, 25);
            IsDebug.Location = new Point(90, 86);
            IsDebug.Size = new Size(70, 25);
            IsDebug.Text = "Debug";
            IsLoadImages.Location = new Point(160, 86);
            IsLoadImages.Size = new Size(90, 25);
            IsLoadImages.Text = "Images";
            LblSaveToList.Location = new Point(10, 118);
            LblSaveToList.Text = "Save to list";
            SaveToList.Location = new Point(10, 140);
            SaveToList.Size = new Size(240, 110);
            BtnAddList.Location = new Point(10, 256);
            BtnAddList.Size = new Size(115, 30);
            BtnAddList.Text = "Add list";
            BtnAddList.Click += BtnAddList_Click;
            BtnRefreshList.Location = new Point(135, 256);
            BtnRefreshList.Size = new Size(115, 30);
            BtnRefreshList.Text = "Refresh";
            BtnRefreshList.Click += BtnRefreshList_Click;
            BtnOtherOptions.Location = new Point(10, 296);
            BtnOtherOptions.Size = new Size(240, 30);
            BtnOtherOptions.Text = "Options";
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            BtnActions.Location = new Point(10, 336);
            BtnActions.Size = new Size(240, 30);
            BtnActions.Text = "Actions";
            BtnProses.Location = new Point(10, 376);
            BtnProses.Size = new Size(240, 30);
            BtnProses.Text = "Start";
            BtnProses.Click += BtnProses_Click;
            BtnContinue.Location = new Point(10, 416);
            BtnContinue.Size = new Size(240, 30);
            BtnContinue.Text = "Continue";
            BtnExportToExcel.Location = new Point(10, 456);
            BtnExportToExcel.Size = new Size(240, 30);
            BtnExportToExcel.Text = "Export to Excel";
            BtnExportToExcel.Visible = false;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            Progres.Location = new Point(10, 496);
            Progres.Size = new Size(240, 20);
            Progres.Visible = false;
            Waiting.Location = new Point(10, 522);
            Waiting.Text = BaseConfig<CT>.Current.Waiting;
            Waiting.Visible = false;
            // 
            // Tabs
            // 
            Tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Tabs.Controls.AddRange(new Control[] { TabResult, TabLog, TabBrowser });
            Tabs.Location = new Point(260, 10);
            Tabs.Size = new Size(630, 540);
            TabResult.Controls.Add(Result);
            TabResult.Text = "Result";
            TabLog.Controls.Add(Log);
            TabLog.Text = "Log";
            TabBrowser.Controls.Add(Browser);
            TabBrowser.Text = "Browser";
            Result.Dock = DockStyle.Fill;
            Log.Dock = DockStyle.Fill;
            Browser.Dock = DockStyle.Fill;
            // 
            // timers
            // 
            TimerWaiting.Tick += TimerWaiting_Tick;
            timerSaveSetting.Interval = 30000;
            timerSaveSetting.Tick += TimerSave_Tick;
            timerSaveToDb.Interval = 60000;
            timerSaveToDb.Tick += TimerSave_Tick;
            // 
            // FrmLamudiComPh
            // 
            ClientSize = new Size(900, 560);
            Controls.AddRange(new Control[] { LblCategory, Category, LblLimitResults, LimitResults, IsDebug, IsLoadImages,
                LblSaveToList, SaveToList, BtnAddList, BtnRefreshList, BtnOtherOptions, BtnActions, BtnProses,
                BtnContinue, BtnExportToExcel, Progres, Waiting, Tabs });
            Load += FrmLamudiComPh_Load;
            Tabs.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
