/*
 * A tray-resident service console for a shop. On load it writes the embedded report templates to
 * disk and checks the key file, asking the user to import one if needed. It then calls LoadConfig,
 * whose result decides which buttons work and whether the scheduler runs. timer1 ticks once a
 * minute: Timer1Tick keeps calling LoadConfig until it returns 2, and after that Check starts
 * uploads, downloads, web-order fetches and checks, and the daily update check. Manual sync
 * buttons call ShowRate(false) before starting ClientBiz work, and ClientBizFinSyncEvent undoes it
 * and logs the result once the work reports back. The window can only be reopened from the tray
 * after CheckAccessForm returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EposServer.Biz;
using EposServer.Common;


namespace EposServer
{
    public class ServiceForm :Form
    {
        private const bool CheckUpdate = true;
        /// <summary>
        /// Cached shop id; 0 means not fetched yet, so the ShopId getter asks ClientBiz again.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// Filled by CheckKey's out parameter during load, and by the ShopPwd getter whenever it is
        /// empty.
        /// </summary>
        private string _shopPwd = "";
        /// <summary>
        /// One access dialog shared by the tray menu and icon; its Visible flag stops a second
        /// click from opening it again.
        /// </summary>
        private readonly CheckAccessForm _caf = new CheckAccessForm();
        /// <summary>
        /// Minute counter driving Check's schedule; it is set back to 0 when it reaches 120.
        /// </summary>
        private int _timeSpan1;
        /// <summary>
        /// Second counter for the progress dots; ShowRate resets it.
        /// </summary>
        private int _timeSpan2;
        /// <summary>
        /// Last LoadConfig result: 2 means ready, and 0, 1, 3 and 4 are the error states shown in
        /// lbMessage.
        /// </summary>
        private int _checkType;
        /// <summary>
        /// Result of DataSync.InitShopSyncConfig; the automatic up and down syncs run only when it
        /// is true.
        /// </summary>
        private bool _isCheckSyncConfig;
        /// <summary>
        /// Ticks the window has been visible; Check hides the window when this reaches 5.
        /// </summary>
        private int _showTime;

        private IContainer components;
        private System.Windows.Forms.Timer timer1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private OpenFileDialog openFileDialog1;
        private Button btnDataSyncDown;
        private Button btnOptions;
        private Button btnDataSyncUp;
        private Panel panel1;
        private Label lbRate;
        private System.Windows.Forms.Timer timer2;
        private Button btUpdate;
        private Button btnReport;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Button btnClear;
        private Button btnTest;
        private Label lbMessage;
        private Button btn_Finish;
        private Button btnNcCouponIssueRetry;
        private Button btnCheckOrder;

        /// <summary>
        /// Reloads the password through CheckKey only while it is empty; CheckKey's return code and
        /// second out value are ignored here.
        /// </summary>
        private string ShopPwd
        {
            get
            {
                if (string.IsNullOrEmpty(_shopPwd))
                {
                    int num;
                    Common.Common.CheckKey(out _shopPwd, out num);
                }
                return _shopPwd;
            }
        }
        /// <summary>
        /// Not cached: every access calls GetLocalUniqueCode again.
        /// </summary>
        private string ShopUniqueCode
        {
            get
            {
                return Common.Common.GetLocalUniqueCode();
            }
        }
        /// <summary>
        /// Lazily fetched; if GetShopId returns 0, the next access tries again.
        /// </summary>
        private int ShopId
        {
            get
            {
                if (_shopId == 0)
                {
                    _shopId = ClientBiz.GetShopId();
                }
                return _shopId;
            }
        }
        /// <summary>
        /// Log files and the key dialog both start in the program folder, and the dialog lists only
        /// .key files. The FinSyncEvent subscription lasts as long as the form.
        /// </summary>
        public ServiceForm()
        {
            InitializeComponent();

            SaveErrorLog.SetFilePath(Application.StartupPath);
            openFileDialog1.InitialDirectory = Application.StartupPath;
            openFileDialog1.Filter = @"(*.key)|*.key";
            ClientBiz.FinSyncEvent += ClientBizFinSyncEvent;
            // Turns off the WinForms cross-thread check; ClientBizFinSyncEvent still moves its
            // updates of the buttons and list onto the window thread.
            CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// Returns the raw result string that btnShopClearTest_Click splits into remote and local
        /// parts.
        /// </summary>
        private string ClearShopData()
        {
            return ClientBiz.ClearShopData(ShopId, ShopPwd, ShopUniqueCode);
        }
        /// <summary>
        /// ClientBiz may raise this on a worker thread; Invoke runs it again synchronously on the
        /// window thread and the first call returns. ShowRate(true) runs for every event, automatic
        /// ones too, so a background sync ending also re-enables the buttons. Type 4 is always
        /// logged with its count. Other automatic results are not logged. Manual results map to
        /// text: for example type 1 with result 1 adds a "Down / No Data" row. Unknown codes add
        /// nothing.
        /// </summary>
        private void ClientBizFinSyncEvent(int type, int result, bool isAuto)
        {
            if (InvokeRequired)
            {
                Invoke(new FinSyncEventHandler(ClientBizFinSyncEvent), type, result, isAuto);
                return;
            }
            ShowRate(true);
            if (type == 4)
            {
                SaveLog(type, string.Format("Send {0} mmessage", result));
                return;
            }
            if (isAuto)
            {
                return;
            }
            switch (result)
            {
                case 0:
                    SaveLog(type, "Success");
                    return;
                case 1:
                    SaveLog(type, "No Data");
                    return;
                case 2:
                    SaveLog(type, "Fail");
                    return;
                case 3:
                    SaveLog(type, "Database error");
                    return;
                case 4:
                    SaveLog(type, "Config error");
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Shared by every log row that SaveLog adds.
        /// </summary>
        private static readonly Font Txtfont = new Font("Consolas", 9);
        /// <summary>
        /// Indexed by event type 1 to 4; entry 0 is empty and SaveLog never reads it.
        /// </summary>
        private static readonly string[] TypeName = new[] { "", "Down", "Up", "Get Web Order", "Check Market" };
        /// <summary>
        /// Row background per event type, indexed the same way as TypeName.
        /// </summary>
        private static readonly Color[] TypeColor = new[] { Color.Empty, Color.Aqua, Color.Brown, Color.White, Color.White };
        /// <summary>
        /// The templates are written before the key check. A CheckKey result of 2 is treated as a
        /// valid key. If the key is not valid, the chosen file overwrites key.key in the program
        /// folder and is checked once more. Cancelling the dialog or picking an invalid key ends
        /// the process.
        /// </summary>
        private void ServiceFormLoad(object sender, EventArgs e)
        {
            WriteReport();
            int num;
            if (Common.Common.CheckKey(out _shopPwd, out num) == 2)
            {
                LoadConfig();
                return;
            }
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                Environment.Exit(0);
                return;
            }
            File.Copy(openFileDialog1.FileName, Application.StartupPath + "\\key.key", true);
            if (Common.Common.CheckKey(out _shopPwd, out num) == 2)
            {
                LoadConfig();
                return;
            }
            MessageBox.Show(@"The key is invalid, Please import a valid key");
            Environment.Exit(0);
        }
        /// <summary>
        /// Runs every 60 seconds. Nothing happens while btnTest is visible. Until _checkType
        /// becomes 2, each tick retries LoadConfig instead of scheduling work.
        /// </summary>
        private void Timer1Tick(object sender, EventArgs e)
        {
            if (btnTest.Visible)
            {
                return;
            }
            if (_checkType != 2)
            {
                LoadConfig();
                return;
            }
            Check();
        }
        /// <summary>
        /// Each call counts one minute. While the window is visible, only the show time advances,
        /// and after 5 ticks the window hides itself. Scheduled work is skipped on those ticks, but
        /// _timeSpan1 still advances.
        /// </summary>
        private void Check()
        {
            _timeSpan1++;
            if (Visible)
            {
                _showTime++;
                if (_showTime >= 5)
                {
                    Visible = false;
                    _showTime = 0;
                }
                return;
            }

            // This test is true on every tick, so the automatic upload is started every minute
            // once sync config is loaded. Its isAuto flag is true, so only type-4 results from it
            // reach the log.
            if (_timeSpan1 % 1 == 0 && _isCheckSyncConfig)
            {
                ClientBiz.BeginSyncDataUp(ShopId, ShopPwd, ShopUniqueCode, true);
            }         
            // Every 40 minutes. For example, at count 120: 120 % 40, 120 % 3 and 120 % 2 are all
            // 0, so download, fetch and check all run before the count resets.
            if (_timeSpan1 % 40 == 0 && _isCheckSyncConfig)
            {
                ClientBiz.BeginSyncDataDown(ShopId, ShopPwd, ShopUniqueCode);
            }
            if (_timeSpan1 % 3 == 0)
            {
                ClientBiz.BeginGetWebOrder(ShopId, ShopPwd, ShopUniqueCode);
            }
            if (_timeSpan1 % 2 == 0)
            {
                ClientBiz.BeginCheckWebOrder(ShopId);
            }
            // Matches during one minute of the day because ticks are a minute apart. A result of 2
            // from GetUpdate starts the loader and exits this process.
            if (DateTime.Now.Hour == Common.Common.Hour && DateTime.Now.Minute == Common.Common.Minute)
            {
                if (ClientBiz.GetUpdate(ShopId, ShopPwd, ShopUniqueCode) == 2)
                {
                    Process.Start(Application.StartupPath + "\\EposServerLoad.exe");
                    Environment.Exit(0);
                }
            }
            if (_timeSpan1 == 120)
            {
                _timeSpan1 = 0;
            }

        }
        /// <summary>
        /// The newest entry goes to the top. Types outside 1 to 4 are dropped. Any exception is
        /// swallowed so that logging never breaks the caller.
        /// </summary>
        private void SaveLog(int type, string state)
        {
            try
            {
                if (type <= 4 && type >= 1)
                {
                    listView1.Items.Insert(0, new ListViewItem(new[] { TypeName[type], DateTime.Now.ToString(), state }, 0, Color.Black, TypeColor[type], Txtfont));
                }
            }
            catch (Exception)
            {


            }

        }
        /// <summary>
        /// Buttons are disabled before the download starts; the FinSyncEvent handler turns them
        /// back on.
        /// </summary>
        private void BtnDataSyncDownClick(object sender, EventArgs e)
        {

            ShowRate(false);
            ClientBiz.BeginSyncDataDown(ShopId, ShopPwd, ShopUniqueCode);

        }
        /// <summary>
        /// true means idle: sync buttons enabled, wait panel hidden, dot timer stopped. false means
        /// busy and shows "Please wait". The dot count restarts in both cases.
        /// </summary>
        private void ShowRate(bool state)
        {
            btnDataSyncDown.Enabled = state;
            btnDataSyncUp.Enabled = state;
            panel1.Visible = !state;
            timer2.Enabled = !state;
            if (!state)
            {
                lbRate.Text = @"Please wait";
            }
            _timeSpan2 = 0;
        }
        /// <summary>
        /// isAuto is false, so every result of this upload is logged.
        /// </summary>
        private void BtnDataSyncUpClick(object sender, EventArgs e)
        {
            ShowRate(false);
            ClientBiz.BeginSyncDataUp(ShopId, ShopPwd, ShopUniqueCode, false);
        }
        private void BtnOptionsClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Makes the tray icon visible and, on every start, rewrites all ten report templates from
        /// resources.
        /// </summary>
        private void WriteReport()
        {
            notifyIcon1.Visible = true;
            WriteReportFile("ReportA4");
            WriteReportFile("ReportRp");
            WriteReportFile("ReportRp_58");
            WriteReportFile("ReportRp_70");
            WriteReportFile("ReportRp_76");
            WriteReportFile("ReportA4_Cash");
            WriteReportFile("ReportRp_Cash");
            WriteReportFile("ReportRp_58_Cash");
            WriteReportFile("ReportRp_70_Cash");
            WriteReportFile("ReportRp_76_Cash");
        }

        /// <summary>
        /// Replaces any existing file with the resource bytes of the same name, creating ReportFile
        /// first if needed. For example, "ReportRp_58" becomes ReportFile\ReportRp_58.rdlc. The
        /// resource must exist as a byte array.
        /// </summary>
        private void WriteReportFile(string fileName)
        {
            if (!Directory.Exists(Path.Combine(Application.StartupPath, "ReportFile")))
            {
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "ReportFile"));
            }
            string file = Path.Combine(Application.StartupPath, "ReportFile\\" + fileName + ".rdlc");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            FileStream stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write);
            ResourceManager res = new ResourceManager("EposServer.RdlcResource", typeof(RdlcResource).Assembly);
            byte[] reportFile = (byte[])res.GetObject(fileName);
            stream.Write(reportFile, 0, reportFile.Length);
            stream.Close();
        }
        /// <summary>
        /// Stores the config result in _checkType and sets the buttons and message for each state.
        /// Timer1Tick calls this again each minute until the result is 2.
        /// </summary>
        private void LoadConfig()
        {
            _checkType = Common.Common.LoadConfig();
            switch (_checkType)
            {
                case 0:
                    btnReport.Enabled = false;
                    btUpdate.Enabled = false;
                    btnDataSyncDown.Enabled = false;
                    btnDataSyncUp.Enabled = false;
                    lbMessage.Text = @"Load Config Error.";
                    break;
                case 1:
                    btnReport.Enabled = false;
                    btUpdate.Enabled = false;
                    btnDataSyncDown.Enabled = false;
                    btnDataSyncUp.Enabled = false;
                    lbMessage.Text = @"DataBase Connect Failed.";
                    break;
                case 2:
                    // In the ready state the update check comes first; a pending update starts the
                    // loader with the runas verb and exits before anything below runs.
                    if (ClientBiz.GetUpdate(ShopId, ShopPwd, ShopUniqueCode) == 2)
                    {
                        var start = new Process
                        {
                            StartInfo =
                            {
                                FileName = Path.Combine(Application.StartupPath, "EposServerLoad.exe"),
                                UseShellExecute = true,
                                WorkingDirectory = Application.StartupPath,
                                Verb = "runas"
                            }
                        };
                        start.Start();
                        Environment.Exit(0);
                    }
                    lbMessage.Text = "";
                    btnReport.Enabled = true;
                    btUpdate.Enabled = true;
                    btnDataSyncDown.Enabled = true;
                    btnDataSyncUp.Enabled = true;
                    // MessageBiz gets the shop identity before the sync config and the Listener
                    // are started.
                    MessageBiz.ShopId = ShopId;
                    MessageBiz.ShopPassWord = ShopPwd;
                    MessageBiz.ShopUniqueCode = ShopUniqueCode;
                    //初始化上传下载项目
                    _isCheckSyncConfig = DataSync.InitShopSyncConfig(ShopId, ShopPwd, ShopUniqueCode);
                    // The Listener is stopped and started again on every call that reaches this
                    // case.
                    Listener.Stop();
                    Listener.Start();
                    // Runs only when no key is stored yet. The key string is saved unless the
                    // password equals one of the two listed values. The exceptions are the listed
                    // pairings with shop 169 and shop 583, which are saved.
                    if (Common.Common.GetConfigKeyString() == "")
                    {
                        if ((_shopPwd != "SHOP_KEY_PLACEHOLDER_A" && _shopPwd != "SHOP_KEY_PLACEHOLDER_B")
                            || (ShopId == 169 && _shopPwd == "SHOP_KEY_PLACEHOLDER_B")
                            || (ShopId == 583 && _shopPwd == "SHOP_KEY_PLACEHOLDER_A"))
                        {
                            Common.Common.SetServerConfig("Key", Common.Common.GetKeyString());
                        }
                    }
                    Common.Common.CreateShortLink();
                    break;
                // The web service could not be reached. Reports stay available, but update and
                // sync are disabled.
                case 3:
                    btnReport.Enabled = true;
                    btUpdate.Enabled = false;
                    btnDataSyncDown.Enabled = false;
                    btnDataSyncUp.Enabled = false;
                    lbMessage.Text = @"Web Service Connect Failed.";
                    break;
                case 4:
                    btnReport.Enabled = false;
                    btUpdate.Enabled = false;
                    btnDataSyncDown.Enabled = false;
                    btnDataSyncUp.Enabled = false;
                    lbMessage.Text = @"Key Error.";
                    break;
            }
        }
        /// <summary>
        /// Adds one more dot each second; after 3 ticks the label reads "Please wait...". The count
        /// keeps growing until ShowRate resets it.
        /// </summary>
        private void Timer2Tick(object sender, EventArgs e)
        {
            _timeSpan2++;
            var sb = new StringBuilder("Please wait");
            for (int i = 0; i < _timeSpan2; i++)
            {
                sb.Append(".");
            }
            lbRate.Text = sb.ToString();
        }
        /// <summary>
        /// Result codes: 0 up to date, 1 failed, 2 installed. Other codes show nothing. Unlike
        /// Check, this handler only asks for a restart and does not start the loader.
        /// </summary>
        private void BtUpdateClick(object sender, EventArgs e)
        {
            switch (ClientBiz.GetUpdate(ShopId, ShopPwd, ShopUniqueCode))
            {
                case 0:
                    MessageBox.Show(@"Your system is up to date!");
                    break;
                case 1:
                    MessageBox.Show(@"Update failed!");
                    break;
                case 2:
                    MessageBox.Show(@"Update Successed, Please restart this program!");
                    break;
            }
        }
        /// <summary>
        /// Needs an OK from the access dialog. _showTime is reset so the auto-hide counts from
        /// zero, and CheckAccess then applies the staff permissions. Unlike the icon click,
        /// ShowInTaskbar is not changed here.
        /// </summary>
        private void ShowToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (Visible)
            {
                return;
            }
            if (_caf.Visible)
            {
                return;
            }
            if (_caf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            _showTime = 0;
            Visible = true;
            CheckAccess();
        }
        /// <summary>
        /// Needs access approval. Each list row is appended to today's log file in UTF-16 as "time,
        /// event, state", newest first. Environment.Exit ends the process without going through
        /// FormClosing, which would otherwise cancel the close.
        /// </summary>
        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (_caf.Visible)
            {
                return;
            }
            if (_caf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Listener.Stop();
            var fs = new FileStream(SaveErrorLog.TodayLogPath, FileMode.OpenOrCreate);
            fs.Position = fs.Length;
            var sw = new StreamWriter(fs, Encoding.Unicode);
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                sw.WriteLine(listView1.Items[i].SubItems[1].Text + ", " + listView1.Items[i].Text + ", " + listView1.Items[i].SubItems[2].Text);
            }
            sw.Close();
            Environment.Exit(0);

        }
        /// <summary>
        /// Modal; the form is disposed when the dialog closes.
        /// </summary>
        private void BtnReportClick(object sender, EventArgs e)
        {
            using (var businessForm = new BusinessForm())
            {
                businessForm.ShowDialog();
            }
        }
        /// <summary>
        /// Only a left click opens the window; a right click is left to the attached context menu.
        /// </summary>
        private void NotifyIcon1MouseClick(object sender, MouseEventArgs e)
        {
            if (Visible)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (_caf.Visible)
            {
                return;
            }
            if (_caf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            _showTime = 0;
            Visible = true;
            ShowInTaskbar = true;
            CheckAccess();
        }
        /// <summary>
        /// Clears only the display; cleared rows are not written to the log on exit.
        /// </summary>
        private void BtnClearClick(object sender, EventArgs e)
        {
            listView1.Items.Clear();
        }
        /// <summary>
        /// A user close only hides the window and keeps the service running; only a Windows
        /// shutdown lets the form close.
        /// </summary>
        private void ServiceFormFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                Visible = false;
                ShowInTaskbar = false;
                return;
            }
            e.Cancel = false;

        }
        /// <summary>
        /// Fetches web orders at once. ShowRate is not called, so the buttons stay enabled.
        /// </summary>
        private void BtnTestClick(object sender, EventArgs e)
        {
            ClientBiz.BeginGetWebOrder(ShopId, ShopPwd, ShopUniqueCode);
        }
        /// <summary>
        /// In the ready state the form hides as soon as it is shown, so the program starts in the
        /// tray.
        /// </summary>
        private void ServiceFormShown(object sender, EventArgs e)
        {
            if (_checkType == 2)
            {
                Visible = false;
                ShowInTaskbar = false;
            }
        }

        /// <summary>
        /// The result is "remote;local", and each half is a comma list of flags. For example,
        /// "0,1;1,0" reports remote "Pos Reg Info" and local "Pizza".
        /// </summary>
        private void btnShopClearTest_Click(object sender, EventArgs e)
        {
            string result = ClearShopData();
            if (result == "No Initialization Config")
            {
                MessageBox.Show(@"No Initialization Config!");
                return;
            }
            string[] res = result.Split(';');
            string result1 = GetResult(res[0].Split(','));
            string result2 = GetResult(res[1].Split(','));
            MessageBox.Show(@"Remote Success:" + result1 + "\n\nLocal Success:" + result2);

        }
        /// <summary>
        /// Each position stands for one data area, and any value other than "0" adds that area's
        /// name on a new line. Positions past 13 are ignored, and an all-"0" list gives an empty
        /// string.
        /// </summary>
        private string GetResult(string[] results)
        {
            var sb = new StringBuilder();

            for (int i = 0; i < results.Length; i++)
            {
                if (results[i] != "0")
                {
                    switch (i)
                    {
                        case 0:
                            sb.Append("\nPizza");
                            break;
                        case 1:
                            sb.Append("\nPos Reg Info");
                            break;
                        case 2:
                            sb.Append("\nDelivery Info");
                            break;
                        case 3:
                            sb.Append("\nAdvertisement Info");
                            break;
                        case 4:
                            sb.Append("\nComment");
                            break;
                        case 5:
                            sb.Append("\nTable info");
                            break;
                        case 6:
                            sb.Append("\nSMS");
                            break;
                        case 7:
                            sb.Append("\nAmout and Order");
                            break;
                        case 8:
                            sb.Append("\nSales Promotion");
                            break;
                        case 9:
                            sb.Append("\nDriver Info");
                            break;
                        case 10:
                            sb.Append("\nStaff Info");
                            break;
                        case 11:
                            sb.Append("\nCustomer Info");
                            break;
                        case 12:
                            sb.Append("\nWeb Order Info");
                            break;
                        case 13:
                            sb.Append("\nDelete Menu");
                            break;
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// If every report row already has an EndTime, it reports success and does nothing.
        /// Otherwise it takes the BusinessId of the last row whose ID equals 0; if there is none,
        /// nothing happens. ProgressForm is shown modally and closed before FinishBusiness runs. If
        /// every row's Status is then "Finished", the POS status is set through SetPosStatu.
        /// </summary>
        private void btn_Finish_Click_1(object sender, EventArgs e)
        {
            int businessID = 0;
            DataTable dt = BusinessBiz.GetBusinessReport();
            if (dt.Select("EndTime is null").Length == 0)
            {
                MessageBox.Show(@"End of day Z-reading success!");
                return;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["ID"].Equals(0))
                {
                    businessID = Convert.ToInt32(dt.Rows[i]["BusinessId"]);
                }
            }
            if (businessID != 0)
            {
                if (MessageBox.Show(@"Are you sure?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    var pf = new ProgressForm();
                    pf.ShowDialog();

                    if (!BusinessBiz.FinishBusiness(Common.Common.StaffId, businessID))
                    {
                        MessageBox.Show(@"End of day Z-reading failed!");
                        return;
                    }
                    MessageBox.Show(@"End of day Z-reading success!");
                    dt = BusinessBiz.GetBusinessReport();
                    if (dt.Rows.Count > 0)
                    {
                        bool isAllFinish = true;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (!dt.Rows[i]["Status"].ToString().Equals("Finished"))
                            {
                                isAllFinish = false;
                            }
                        }
                        if (isAllFinish)
                        {
                            ClientBiz.SetPosStatu(1, -1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permission 11 enables the Z-reading button and 12 enables the report button, overriding
        /// what LoadConfig set. A null or empty table leaves both buttons as they were.
        /// </summary>
        private void CheckAccess()
        {
            DataTable dt = BusinessBiz.GetAccess();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Select("AccessControlID=11").Length != 0)
                {
                    btn_Finish.Enabled = true;
                }
                else
                {
                    btn_Finish.Enabled = false;
                }
                if (dt.Select("AccessControlID=12").Length != 0)
                {
                    btnReport.Enabled = true;
                }
                else
                {
                    btnReport.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Starts the coupon retry; nothing is logged here.
        /// </summary>
        private void NcCouponIssueRetry_Click(object sender, EventArgs e)
        {
            MarketingBiz.BeginCouponRetry();
        }

        /// <summary>
        /// Same call that Check makes every second minute, started by hand.
        /// </summary>
        private void btnCheckOrder_Click(object sender, EventArgs e)
        {
            ClientBiz.BeginCheckWebOrder(ShopId);
        }

        /// <summary>
        /// components owns both timers, the tray icon and the context menu, so they are disposed
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer1 is enabled at 60000 ms, so the first tick comes a minute after construction.
        /// timer2 stays off until ShowRate(false). The form starts with ShowInTaskbar false.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ServiceForm));
            timer1 = new System.Windows.Forms.Timer(components);
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            openFileDialog1 = new OpenFileDialog();
            btnDataSyncDown = new Button();
            btnOptions = new Button();
            btnDataSyncUp = new Button();
            panel1 = new Panel();
            lbRate = new Label();
            timer2 = new System.Windows.Forms.Timer(components);
            btUpdate = new Button();
            btnReport = new Button();
            notifyIcon1 = new NotifyIcon(components);
            contextMenuStrip1 = new ContextMenuStrip(components);
            showToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            btnClear = new Button();
            btnTest = new Button();
            lbMessage = new Label();
            btn_Finish = new Button();
            btnNcCouponIssueRetry = new Button();
            btnCheckOrder = new Button();
            panel1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 60000;
            timer1.Tick += Timer1Tick;
            // 
            // listView1
            // 
            listView1.Columns.AddRange(new[] { columnHeader1, columnHeader2, columnHeader3 });
            listView1.Location = new Point(195, 2);
            listView1.Margin = new Padding(4, 4, 4, 4);
            listView1.Name = "listView1";
            listView1.Size = new Size(805, 590);
            listView1.TabIndex = 0;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Event";
            columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Time";
            columnHeader2.Width = 280;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "State";
            columnHeader3.Width = 150;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "*.key";
            // 
            // btnDataSyncDown
            // 
            btnDataSyncDown.Location = new Point(33, 306);
            btnDataSyncDown.Margin = new Padding(11, 10, 11, 10);
            btnDataSyncDown.Name = "btnDataSyncDown";
            btnDataSyncDown.Size = new Size(147, 62);
            btnDataSyncDown.TabIndex = 4;
            btnDataSyncDown.Text = "Down";
            btnDataSyncDown.UseVisualStyleBackColor = true;
            btnDataSyncDown.Click += BtnDataSyncDownClick;
            // 
            // btnOptions
            // 
            btnOptions.Enabled = false;
            btnOptions.Location = new Point(33, 162);
            btnOptions.Margin = new Padding(11, 10, 11, 10);
            btnOptions.Name = "btnOptions";
            btnOptions.Size = new Size(147, 62);
            btnOptions.TabIndex = 7;
            btnOptions.Text = "Options";
            btnOptions.UseVisualStyleBackColor = true;
            btnOptions.Click += BtnOptionsClick;
            // 
            // btnDataSyncUp
            // 
            btnDataSyncUp.Location = new Point(33, 379);
            btnDataSyncUp.Margin = new Padding(11, 10, 11, 10);
            btnDataSyncUp.Name = "btnDataSyncUp";
            btnDataSyncUp.Size = new Size(147, 62);
            btnDataSyncUp.TabIndex = 9;
            btnDataSyncUp.Text = "Up";
            btnDataSyncUp.UseVisualStyleBackColor = true;
            btnDataSyncUp.Click += BtnDataSyncUpClick;
            // 
            // panel1
            // 
            panel1.Controls.Add(lbRate);
            panel1.Location = new Point(384, 192);
            panel1.Margin = new Padding(4, 4, 4, 4);
            panel1.Name = "panel1";
            panel1.Size = new Size(347, 172);
            panel1.TabIndex = 10;
            panel1.Visible = false;
            // 
            // lbRate
            // 
            lbRate.AutoSize = true;
            lbRate.Location = new Point(121, 62);
            lbRate.Margin = new Padding(4, 0, 4, 0);
            lbRate.Name = "lbRate";
            lbRate.Size = new Size(0, 15);
            lbRate.TabIndex = 0;
            // 
            // timer2
            // 
            timer2.Interval = 1000;
            timer2.Tick += Timer2Tick;
            // 
            // btUpdate
            // 
            btUpdate.Location = new Point(33, 234);
            btUpdate.Margin = new Padding(11, 10, 11, 10);
            btUpdate.Name = "btUpdate";
            btUpdate.Size = new Size(147, 62);
            btUpdate.TabIndex = 11;
            btUpdate.Text = "Update";
            btUpdate.UseVisualStyleBackColor = true;
            btUpdate.Click += BtUpdateClick;
            // 
            // btnReport
            // 
            btnReport.Location = new Point(33, 21);
            btnReport.Margin = new Padding(11, 10, 11, 10);
            btnReport.Name = "btnReport";
            btnReport.Size = new Size(147, 62);
            btnReport.TabIndex = 12;
            btnReport.Text = "Today Sales";
            btnReport.UseVisualStyleBackColor = true;
            btnReport.Click += BtnReportClick;
            // 
            // notifyIcon1
            // 
            notifyIcon1.ContextMenuStrip = contextMenuStrip1;
            notifyIcon1.Icon = (Icon)resources.GetObject("notifyIcon1.Icon");
            notifyIcon1.Text = "EposServer";
            notifyIcon1.MouseClick += NotifyIcon1MouseClick;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { showToolStripMenuItem, exitToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(119, 52);
            // 
            // showToolStripMenuItem
            // 
            showToolStripMenuItem.Name = "showToolStripMenuItem";
            showToolStripMenuItem.Size = new Size(118, 24);
            showToolStripMenuItem.Text = "Show";
            showToolStripMenuItem.Click += ShowToolStripMenuItemClick;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(118, 24);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += ExitToolStripMenuItemClick;
            // 
            // btnClear
            // 
            btnClear.Location = new Point(33, 454);
            btnClear.Margin = new Padding(11, 10, 11, 10);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(147, 62);
            btnClear.TabIndex = 13;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += BtnClearClick;
            // 
            // btnTest
            // 
            btnTest.Location = new Point(33, 528);
            btnTest.Margin = new Padding(4, 4, 4, 4);
            btnTest.Name = "btnTest";
            btnTest.Size = new Size(147, 62);
            btnTest.TabIndex = 14;
            btnTest.Text = "GetWebOrder";
            btnTest.Click += BtnTestClick;
            // 
            // lbMessage
            // 
            lbMessage.AutoSize = true;
            lbMessage.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lbMessage.ForeColor = Color.Red;
            lbMessage.Location = new Point(503, 598);
            lbMessage.Margin = new Padding(4, 0, 4, 0);
            lbMessage.Name = "lbMessage";
            lbMessage.Size = new Size(0, 24);
            lbMessage.TabIndex = 15;
            // 
            // btn_Finish
            // 
            btn_Finish.Enabled = false;
            btn_Finish.Location = new Point(33, 92);
            btn_Finish.Margin = new Padding(11, 10, 11, 10);
            btn_Finish.Name = "btn_Finish";
            btn_Finish.Size = new Size(147, 62);
            btn_Finish.TabIndex = 18;
            btn_Finish.Text = "Daily Z-reading";
            btn_Finish.UseVisualStyleBackColor = true;
            btn_Finish.Click += btn_Finish_Click_1;
            // 
            // btnNcCouponIssueRetry
            // 
            btnNcCouponIssueRetry.Location = new Point(33, 598);
            btnNcCouponIssueRetry.Margin = new Padding(11, 10, 11, 10);
            btnNcCouponIssueRetry.Name = "btnNcCouponIssueRetry";
            btnNcCouponIssueRetry.Size = new Size(147, 62);
            btnNcCouponIssueRetry.TabIndex = 9;
            btnNcCouponIssueRetry.Text = "CouponRetry";
            btnNcCouponIssueRetry.UseVisualStyleBackColor = true;
            btnNcCouponIssueRetry.Click += NcCouponIssueRetry_Click;
            // 
            // btnCheckOrder
            // 
            btnCheckOrder.Location = new Point(195, 598);
            btnCheckOrder.Margin = new Padding(11, 10, 11, 10);
            btnCheckOrder.Name = "btnCheckOrder";
            btnCheckOrder.Size = new Size(147, 62);
            btnCheckOrder.TabIndex = 9;
            btnCheckOrder.Text = "Check Order";
            btnCheckOrder.UseVisualStyleBackColor = true;
            btnCheckOrder.Click += btnCheckOrder_Click;
            // 
            // ServiceForm
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1041, 671);
            Controls.Add(btn_Finish);
            Controls.Add(lbMessage);
            Controls.Add(btnTest);
            Controls.Add(btnClear);
            Controls.Add(btnReport);
            Controls.Add(panel1);
            Controls.Add(btUpdate);
            Controls.Add(btnCheckOrder);
            Controls.Add(btnNcCouponIssueRetry);
            Controls.Add(btnDataSyncUp);
            Controls.Add(btnDataSyncDown);
            Controls.Add(btnOptions);
            Controls.Add(listView1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServiceForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Epos Server";
            FormClosing += ServiceFormFormClosing;
            Load += ServiceFormLoad;
            Shown += ServiceFormShown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
