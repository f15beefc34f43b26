/*
 * A tray-resident control window that mirrors a local service through two files in the working
 * directory. Status.dat holds an integer state that decides which buttons are enabled and which
 * message shows, and LogStatus.dat holds event records that are appended to the list view. Buttons
 * send short text codes over a fire-and-forget local TCP connection, and a login through
 * CheckAccessForm shows the form, while closing only hides it. Timers hide the form, clear the
 * list, wait for state 2 and then poll for an update. When an update completes, the form launches
 * EposServerLoad.exe and exits.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using EposServer.Biz;
using EposServer.Common;

// ReSharper disable once CheckNamespace

namespace EposServer
{
    public partial class NewServiceForm : Form
    {
        #region 变量
        private static readonly Font Txtfont = new Font("Arial", 9F);
        /// <summary>
        /// Counts timer2 ticks since the last ShowRate call; Timer2Tick appends this many dots to
        /// the wait label.
        /// </summary>
        private int _timeSpan;
        /// <summary>
        /// Index is the event type used by SaveLog(int,...), and ReadLogData matches the record's
        /// name line against these entries. Index 0 is empty, so real types start at 1. It runs
        /// parallel to TypeColor and must keep the same length.
        /// </summary>
        private static readonly string[] TypeName = new[] { "", "Down", "Up", "Get Web Order", "Check Market", "Update", "Clear Data" };
        
        /// <summary>
        /// Row background per event type, indexed like TypeName.
        /// </summary>
        private static readonly Color[] TypeColor = new[] { Color.Empty, Color.Aqua, Color.Brown, Color.White, Color.White, Color.Yellow, Color.Chartreuse };
        /// <summary>
        /// High-water mark for CheckTime. Starting three hours before construction means only
        /// records from the last three hours are listed at startup. Each accepted record moves it
        /// forward, so re-reading the whole file adds only newer records.
        /// </summary>
        private DateTime _minTime = DateTime.Now.AddHours(-3);
        
        /// <summary>
        /// One login dialog reused everywhere; the Visible checks stop a second ShowDialog while it
        /// is already open.
        /// </summary>
        private readonly CheckAccessForm _caf = new CheckAccessForm();
        
        /// <summary>
        /// Set after a tray login and cleared when the form is hidden; BtnReportClick skips the
        /// login while it is set.
        /// </summary>
        private bool _isLoggedIn;
        
        /// <summary>
        /// Makes LoadConfig send "101" only the first time state 2 is seen.
        /// </summary>
        private bool _isCheckUpdate;
        
        /// <summary>
        /// Kept as a field so its handler can be detached before the process exits on update.
        /// </summary>
        private readonly FileSystemWatcher _logWatch;

        /// <summary>
        /// Returned by CheckType when Status.dat cannot be opened or read.
        /// </summary>
        private static int _oldStatu;

        /// <summary>
        /// Re-reads Status.dat on every get, so two reads in one method can see different values.
        /// </summary>
        private static int CheckType
        {
            get
            {
                int state;
                try
                {
                    using (var sr = new StreamReader("Status.dat"))
                    {
                        // A missing, empty or non-numeric first line leaves state at 0, which
                        // LoadConfig shows as "Load Config Error.".
                        int.TryParse(sr.ReadLine(), out state);
                        sr.Close();
                    }
                }
                catch
                {
                    // Reached when the file is missing or locked, e.g. while it is being
                    // rewritten.
                    return _oldStatu;
                }

                return state;
            }
        }
        private string _shopPwd = "";
        /// <summary>
        /// Loaded lazily through Common.CheckKey, whose state output is discarded. While the result
        /// stays empty, every access calls CheckKey again.
        /// </summary>
        private string ShopPwd
        {
            get
            {
                if (string.IsNullOrEmpty(_shopPwd))
                {
                    int state;
                    Common.Common.CheckKey(out _shopPwd, out state);
                }
                return _shopPwd;
            }
        }

        private int _shopId;
        /// <summary>
        /// Not cached; computed on every access.
        /// </summary>
        private string ShopUniqueCode
        {
            get
            {
                return Common.Common.GetLocalUniqueCode();
            }
        }
        /// <summary>
        /// Cached only once nonzero; a 0 from ClientBiz.GetShopId is queried again on the next
        /// access.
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
        #endregion

        #region 构造函数

        public NewServiceForm()
        {
            this.InitializeComponent();
            // Sets the error-log location first, because SaveErrorLog.TodayLogPath is read later
            // by LoadLog and SaveLog.
            SaveErrorLog.SetFilePath(Application.StartupPath);
            Common.Common.CreateShortLink();
            // The numbered SaveStartLog steps go to test.log, so a hang or crash during startup
            // can be located by the last step written.
            SaveStartLog(0);
            // Also makes the tray icon visible, which the form depends on once it hides itself.
            WriteReport();
            this.openFileDialog1.InitialDirectory = Application.StartupPath;
            this.openFileDialog1.Filter = "(*.key)|*.key";
            SaveStartLog(1);
            // Turns off the exception for touching controls from other threads. LoadConfig,
            // LoadLogStatus and SaveLog still marshal to the UI thread with Invoke.
            CheckForIllegalCrossThreadCalls = false;
            // Watches the current working directory, which is also where CheckType reads
            // Status.dat.
            var stateWatch = new FileSystemWatcher(".\\", "Status.dat")
            {
                EnableRaisingEvents = true,
                IncludeSubdirectories = false
            };
            stateWatch.Changed += StatuWatchChanged;
            SaveStartLog(2);
            _logWatch = new FileSystemWatcher(".\\", "LogStatus.dat") { EnableRaisingEvents = true, IncludeSubdirectories = false };
            SaveStartLog(3);
            _logWatch.Changed += LogWatchChanged;
            Common.Common.LoadConfig();
            SaveStartLog(4);
            // Watchers fire only on later changes, so the existing LogStatus.dat contents are
            // loaded once here by faking a Changed event.
            LogWatchChanged(null, new FileSystemEventArgs(WatcherChangeTypes.Changed, ".\\", "LogStatus.dat"));
            SaveStartLog(5);
            // Cleared before the first status load so that state 2 at startup sends "101".
            _isCheckUpdate = false;
            StatuWatchChanged(null, new FileSystemEventArgs(WatcherChangeTypes.Changed, ".\\", "Status.dat"));
            SaveStartLog(6);
            // Starts both services if they are stopped. A failure, such as a missing service or
            // missing rights, is logged and startup goes on.
            try
            {
                var sc2 = new ServiceController("EposServiceRestart");
                if (sc2.Status == ServiceControllerStatus.Stopped)
                {
                    sc2.Start();
                }
                var sc1 = new ServiceController("EposService");
                if (sc1.Status == ServiceControllerStatus.Stopped)
                {
                    sc1.Start();
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("EposService start error:" + ex, "test.log");
            }
            SaveStartLog(7);
            // timer3 hides the form after 30 s, timer4 ticks hourly to clear the list, and timer5
            // polls every 2 min for state 2 before starting timer6.
            timer3.Enabled = true;
            timer3.Start();


            timer4.Enabled = true;
            timer4.Start();

            timer5.Enabled = true;
            timer5.Start();


           
            SaveStartLog(8);
        }

        private void SaveStartLog(int step)
        {
            Common.Common.SaveLog("SaveStartLog step:" + step, "test.log");
        }

        #endregion

        #region 事件
        /// <summary>
        /// Returns a text result that ClearShop_Click parses.
        /// </summary>
        private string ClearShopData()
        {
            return ClientBiz.ClearShopData(ShopId, ShopPwd, ShopUniqueCode);
        }
        private void LogWatchChanged(object sender, FileSystemEventArgs e)
        {
            // Other change types are ignored; only a content change reloads the log.
            if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                LoadLogStatus();
            }
        }
        private void StatuWatchChanged(object sender, FileSystemEventArgs e)
        {
            // Watcher events come on a worker thread; LoadConfig marshals itself to the UI thread.
            LoadConfig();
        }
        /// <summary>
        /// Marshals to the UI thread. Types outside 1–6 are ignored and type 3 is never listed. New
        /// rows go in at index 0, so the newest is on top. Cell order is name, time, state,
        /// matching the Event, Time and State columns.
        /// </summary>
        private void SaveLog(int type, string state, string time)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the calling watcher or worker thread waits until the
                // row is added.
                Invoke(new delegateSaveLog(SaveLog), type, state, time);
                return;
            }
            try
            {
                if (type <= 6 && type >= 1 && type != 3)
                {
                    // The {0,-15} format pads the name to 15 characters, e.g. "Up" followed by 13
                    // spaces. The item uses image index 0, black text and the type's background
                    // colour.
                    listView1.Items.Insert(0, new ListViewItem(new[] { string.Format("{0,-15}", TypeName[type]), time, state }, 0, Color.Black, TypeColor[type], Txtfont));
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Puts the form in the busy state, sends "102" to the local server and starts the
        /// one-second dot animation.
        /// </summary>
        private void BtnDataSyncDownClick(object sender, EventArgs e)
        {
            ShowRate(false);
            SendMessage("102");
            timer1.Stop();
            timer2.Start();
        }
        /// <summary>
        /// false disables both sync buttons and shows the wait panel; true re-enables them and
        /// hides it. Either way the dot count restarts at 0.
        /// </summary>
        private void ShowRate(bool state)
        {
            btnDataSyncDown.Enabled = state;
            btnDataSyncUp.Enabled = state;
            panel1.Visible = !state;
            if (!state)
            {
                lbRate.Text = "Please wait";
            }
            _timeSpan = 0;
        }
        /// <summary>
        /// Same busy sequence as Down, but sends "103".
        /// </summary>
        private void BtnDataSyncUpClick(object sender, EventArgs e)
        {
            ShowRate(false);
            SendMessage("103");
            timer1.Stop();
            timer2.Start();
        }
        /// <summary>
        /// Rewrites all ten report templates from embedded resources on every start, so the files
        /// on disk always match the build.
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
        /// A resource with no bytes under this name makes buffer null and the write throws, and the
        /// exception leaves the constructor.
        /// </summary>
        private void WriteReportFile(string fileName)
        {
            var reportDir = Path.Combine(Application.StartupPath, "ReportFile");

            if (!Directory.Exists(reportDir))
            {
                Directory.CreateDirectory(reportDir);
            }

            var filePath = Path.Combine(Application.StartupPath, "ReportFile\\" + fileName + ".rdlc");

            if (File.Exists(filePath))
            {
                // Deleting first, then OpenOrCreate, gives a new file, so no tail of a longer old
                // template remains.
                File.Delete(filePath);
            }

            var fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
            var rm = new ResourceManager("EposServer.RdlcResource", typeof(RdlcResource).Assembly);
            var buffer = (byte[])rm.GetObject(fileName);
            fs.Write(buffer, 0, buffer.Length);
            fs.Close();
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="str">信息</param>
        private void SetMessage(string str)
        {
            if (lbMessage.InvokeRequired)
            {
                lbMessage.Invoke(new MyDelegateUi(() => lbMessage.Text = str));
            }
            else
            {
                lbMessage.Text = str;
            }
        }
        /// <summary>
        /// States 0, 1 and 3–8 disable the five buttons, show a message and return; state 3 then
        /// re-enables Today Sales alone. State 2 enables everything and, on first sight, sends
        /// "101" and returns before CheckAccess. Later state-2 loads fall through to CheckAccess.
        /// Any other value, e.g. 9 or -1, shows the generic message but breaks instead of
        /// returning, so CheckAccess still runs and may re-enable two buttons.
        /// </summary>
        private void LoadConfig()
        {
            if (InvokeRequired)
            {
                Invoke(new delegateLoadConfig(LoadConfig));
                return;
            }
            switch (CheckType)
            {
                case 0:
                    ChangeButtonStat(false);
                    SetMessage("Load Config Error.");
                    return;
                case 1:
                    ChangeButtonStat(false);
                    SetMessage("DataBase Connect Failed.");
                    return;
                case 2:
                    // Written directly because this method already runs on the UI thread.
                    lbMessage.Text = "";
                    ChangeButtonStat(true);
                    ShowRate(true);
                    if (!_isCheckUpdate)
                    {
                        _isCheckUpdate = true;

                        SendMessage("101");
                        return;
                    }
                    break;
                case 3:
                    ChangeButtonStat(false);
                    btnReport.Enabled = true;
                    SetMessage("Web Service Connect Failed.");
                    return;
                case 4:
                    ChangeButtonStat(false);
                    SetMessage("Key Error.");
                    return;
                case 5:
                    ChangeButtonStat(false);
                    SetMessage("Expired.");
                    return;
                case 6:
                    ChangeButtonStat(false);
                    SetMessage("In Progress.");
                    return;
                case 7:
                    ChangeButtonStat(false);
                    SetMessage("Server is not running.");
                    return;
                case 8:
                    ChangeButtonStat(false);
                    SetMessage("System is upgrading.");
                    return;
                default:
                    ChangeButtonStat(false);
                    SetMessage("Some thing is error now! Please connect us");
                    break;
            }

            CheckAccess();
        }

        /// <summary>
        /// Covers the five action buttons; the hidden Clear Shop Data button is not included.
        /// </summary>
        private void ChangeButtonStat(bool isEnabled)
        {
            btn_Finish.Enabled = isEnabled;
            btnReport.Enabled = isEnabled;
            btUpdate.Enabled = isEnabled;
            btnDataSyncDown.Enabled = isEnabled;
            btnDataSyncUp.Enabled = isEnabled;
        }
        /// <summary>
        /// One dot is added per second, e.g. after three ticks the label reads "Please wait...".
        /// The count grows until ShowRate resets it.
        /// </summary>
        private void Timer2Tick(object sender, EventArgs e)
        {
            _timeSpan++;
            var showStr = new StringBuilder("Please wait");
            for (var i = 0; i < _timeSpan; i++)
            {
                showStr.Append(".");
            }
            lbRate.Text = showStr.ToString();
        }

        /// <summary>
        /// Sends "101", the same code LoadConfig sends on the first state 2, and leaves the timers
        /// alone.
        /// </summary>
        private void BtUpdateClick(object sender, EventArgs e)
        {
            ShowRate(false);
            SendMessage("101");
        }
        /// <summary>
        /// Tray menu Show: opens only when the form is hidden and no login is open. A successful
        /// login restarts timer3, which hides the form again 30 s later.
        /// </summary>
        private void ShowToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (Visible)
            {
                return;
            }
            if (this._caf.Visible)
            {
                return;
            }
            if (this._caf.ShowDialog() == DialogResult.OK)
            {
                Visible = true;
                timer3.Enabled = true;
                timer3.Start();
                _isLoggedIn = true;
                CheckAccess();
            }
        }
        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            // This exact message lets Exit end the process without a login.
            if (lbMessage.Text.Equals("DataBase Connect Failed."))
            {
                Environment.Exit(0);
            }
            if (this._caf.Visible)
            {
                return;
            }
            if (this._caf.ShowDialog() == DialogResult.OK)
            {
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// _isLoggedIn is set after a tray login and cleared when the form is hidden. While it
        /// is set, the report opens without asking again.
        /// </summary>
        private void BtnReportClick(object sender, EventArgs e)
        {
            if (!_isLoggedIn)
            {
                if (this._caf.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            // The using block disposes the report form once its dialog closes.
            using (var businessForm = new BusinessForm())
            {
                businessForm.ShowDialog();
            }
        }
        /// <summary>
        /// Left click only. Besides the menu path, this shows the form in the taskbar and enables
        /// timer1, which hides it again once state is 2.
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
            if (this._caf.Visible)
            {
                return;
            }
            if (this._caf.ShowDialog() == DialogResult.OK)
            {
                Visible = true;
                timer3.Enabled = true;
                timer3.Start();
                _isLoggedIn = true;
                ShowInTaskbar = true;
                timer1.Enabled = true;
                CheckAccess();
            }
        }
        private void ServiceFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than Windows shutdown is cancelled and turned into a hide and
            // logout, so only Exit or shutdown ends the process.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                Visible = false;
                ShowInTaskbar = false;
                _isLoggedIn = false;
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void ServiceFormShown(object sender, EventArgs e)
        {
            // At first display, the form hides at once if the state is already 2; otherwise it
            // stays visible with the error message.
            if (CheckType == 2)
            {
                Visible = false;
                ShowInTaskbar = false;
            }
        }


        /// <summary>
        /// Lists today's error log, the same file SaveLog(string,string) writes to.
        /// </summary>
        private void LoadLog()
        {
            if (InvokeRequired)
            {
                Invoke(new delegateLoadLog(LoadLog));
                return;
            }
            ReadLogData(SaveErrorLog.TodayLogPath);
        }
        private void LoadLogStatus()
        {
            if (InvokeRequired)
            {
                Invoke(new delegateLoadLog(LoadLogStatus));
                return;
            }
            ReadLogData("LogStatus.dat");
        }
        /// <summary>
        /// Each record is three CRLF or LF lines: timestamp, type name, state. Empty lines are dropped
        /// before grouping, so the grouping relies on every record having all three lines
        /// non-empty. An incomplete last record, read mid-write, waits for the next read.
        /// </summary>
        private void ReadLogData(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            var isComplete = false;
            try
            {
                using (var sr = new StreamReader(path))
                {
                    var log = sr.ReadToEnd();
                    var logDatas = log.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // Stops when fewer than three entries are left; e.g. with 7 entries, records
                    // start at 0 and 3, and entry 6 is left for a later read.
                    for (var i = 0; i + 2 < logDatas.Length; i += 3)
                    {
                        // CheckTime also advances _minTime, so records must be in ascending time
                        // order; an older record after a newer one is skipped.
                        if (CheckTime(logDatas[i]))
                        {
                            // Exact name match. Empty entries were removed, so index 0 never
                            // matches, and unknown names are skipped but still take a record slot.
                            for (var j = 0; j < TypeName.Length; j++)
                            {
                                if (logDatas[i + 1].Equals(TypeName[j]))
                                {
                                    this.SaveLog(j, logDatas[i + 2], logDatas[i]);
                                    break;
                                }
                            }
                            // Only the final record can mark completion, and only when it is newer
                            // than _minTime and reads "Update" then "Succeed".
                            if (i + 3 >= logDatas.Length)
                            {
                                if (logDatas[i + 1].Equals("Update") && logDatas[i + 2].Equals("Succeed"))
                                {
                                    isComplete = true;
                                }
                            }
                        }
                    }
                    sr.Close();
                }
                if (isComplete)
                {
                    // Detaching stops further reloads while the loader is started and the process
                    // exits.
                    _logWatch.Changed -= LogWatchChanged;
                    SaveLog("Update", "Complete");
                    Process.Start(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EposServerLoad.exe"));
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("LoadLog error:" + ex.Message, "test.log");
            }

        }
        private void SaveTestlog(string log)
        {
            Common.Common.SaveLog(log, "test1.log");
        }
        /// <summary>
        /// Writes the type and message as two lines to today's log file.
        /// </summary>
        private void SaveLog(string type, string message)
        {
            Common.Common.SaveLog(type + Environment.NewLine + message, SaveErrorLog.TodayLogPath);
        }
        /// <summary>
        /// Expects "year-month-day hour:minute:second" with exactly one space. A missing part or a
        /// non-numeric or out-of-range value throws and yields false. A time equal to _minTime is
        /// rejected, so of two records in the same second only the first is listed.
        /// </summary>
        private bool CheckTime(string str)
        {
            var dandt = str.Split(' ');
            if (dandt.Length != 2)
            {
                return false;
            }
            var ds = dandt[0].Split('-');
            var ts = dandt[1].Split(':');
            bool ret;
            try
            {
                var checkTime = new DateTime(int.Parse(ds[0]), int.Parse(ds[1]), int.Parse(ds[2]), int.Parse(ts[0]), int.Parse(ts[1]), int.Parse(ts[2]));
                if (_minTime >= checkTime)
                {
                    ret = false;
                }
                else
                {
                    _minTime = checkTime;
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;

        }

        /// <summary>
        /// Delegates for the Invoke and BeginInvoke calls in this class.
        /// </summary>
        private delegate void MyDelegateUi();
        private delegate void SendMessageDelegate(string message);
        private delegate void delegateLoadConfig();
        private delegate void delegateLoadLog();
        private delegate void delegateLoadLogStatus();
        private delegate void delegateSaveLog(int type, string state, string time);

        private static void SendMessage(string message)
        {
            // BeginInvoke runs SendMsg on a thread-pool thread; the caller never waits and
            // EndInvoke is never called.
            new SendMessageDelegate(SendMsg).BeginInvoke(message, null, null);
        }
        private static void SendMsg(string message)
        {
            try
            {
                // Connects to the loopback address on the configured port, writes the code with no
                // terminator and closes. Any failure, such as nothing listening, is swallowed, so
                // a button press shows no error.
                using (var tc = new TcpClient("127.0.0.1", Common.Common.GetServerPort))
                {
                    using (var sendStream = tc.GetStream())
                    {
                        using (var sw = new StreamWriter(sendStream))
                        {
                            sw.Write(message);
                            sw.Flush();
                            sendStream.Close();
                            tc.Close();
                        }
                    }
                }
            }
            catch
            { }
        }

        #endregion

        /// <summary>
        /// Every 2 min after a tray click, this hides the form once the state is 2 and then
        /// disables itself.
        /// </summary>
        private void Timer1Tick(object sender, EventArgs e)
        {
            if (CheckType == 2)
            {
                Visible = false;
                ShowInTaskbar = false;
                timer1.Enabled = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void ClearShop_Click(object sender, EventArgs e)
        {
            // The result is "remote;local", each side a comma-separated list of per-category
            // values, e.g. "1,0;0,2" shows Pizza for remote and Pos Reg Info for local.
            string result= ClearShopData();
            string time = DateTime.Now.ToString();
            // This exact text is the only result not parsed.
            if(result== "No Initialization Config")
            {
                this.SaveLog(6, "No Initialization Config", time);
            }
            else
            {
                string[] temp = result.Split(new char[] { ';' });
                string remote = GetResult(temp[0].Split(','));
                string local = GetResult(temp[1].Split(','));
                MessageBox.Show("Remote Success:" + remote +"\n\n"+ "Local Success:" + local, "");
                this.SaveLog(6, "Success", time);
            }

        }
        /// <summary>
        /// Position i names the category, and every entry other than the exact string "0" is
        /// listed, so "00" or " 0" also count. Positions past 13 are ignored.
        /// </summary>
        private string GetResult(string[] results)
        {
            StringBuilder sb = new StringBuilder();
            for (var i = 0; i < results.Length; i++)
            {
                if (results[i] != "0")
                {
                    if (i == 0)
                    {
                        sb.Append("\nPizza");
                    }
                    else if (i == 1)
                    {
                        sb.Append("\nPos Reg Info");
                    }
                    else if (i == 2)
                    {
                        sb.Append("\nDelivery Info");
                    }
                    else if (i == 3)
                    {
                        sb.Append("\nAdvertisement Info");
                    }
                    else if (i == 4)
                    {
                        sb.Append("\nComment");
                    }
                    else if (i == 5)
                    {
                        sb.Append("\nTable info");
                    }
                    else if (i == 6)
                    {
                        sb.Append("\nSMS");
                    }
                    else if (i == 7)
                    {
                        sb.Append("\nAmout and Order");
                    }
                    else if (i == 8)
                    {
                        sb.Append("\nSales Promotion");
                    }
                    else if (i == 9)
                    {
                        sb.Append("\nDriver Info");
                    }
                    else if (i == 10)
                    {
                        sb.Append("\nStaff Info");
                    }
                    else if (i == 11)
                    {
                        sb.Append("\nCustomer Info");
                    }
                    else if (i == 12)
                    {
                        sb.Append("\nWeb Order Info");
                    }
                    else if (i == 13)
                    {
                        sb.Append("\nDelete Menu");
                    }
                }

            }
            return sb.ToString();
        }
        private void btn_Finish_Click(object sender, EventArgs e)
        {
            int id = 0;
            DataTable table = BusinessBiz.GetBusinessReport();
            // With no open day (no row whose EndTime is null), it reports success without calling
            // FinishBusiness.
            if (table.Select("EndTime is null").Length == 0)
            {
                MessageBox.Show("End of day Z-reading success!");
                return;
            }
            for (var i = 0; i < table.Rows.Count; i++)
            {

                // Equals(0) compares with a boxed Int32, so it matches only an Int32 zero. If
                // several rows match, the last one's BusinessId wins.
                if (table.Rows[i]["ID"].Equals(0))
                {
                    id = Convert.ToInt32(table.Rows[i]["BusinessId"]);
                }
            }
            // With no matching row, nothing happens and no message is shown.
            if (id != 0)
            {
                if (MessageBox.Show("Are you sure?", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    ProgressForm progressForm = new ProgressForm();
                    // The progress dialog is modal, so FinishBusiness starts only after it closes.
                    progressForm.ShowDialog();
                    bool isSuccess=BusinessBiz.FinishBusiness(Common.Common.StaffId, id);
                    if (!isSuccess)
                    {
                        MessageBox.Show("End of day Z-reading failed!");
                        return;
                    }
                    MessageBox.Show("End of day Z-reading success!");

                    #region 限制POS删除，修改，退货 等功能  
                    // Re-reads the report after the close. Only when every row's Status is exactly
                    // "Finished" is SetPosStatu(1, -1) called.
                    table = BusinessBiz.GetBusinessReport();
                    if (table.Rows.Count > 0)
                    {
                        bool isAllFinish = true;
                        for (var i = 0; i < table.Rows.Count; i++)
                        {
                            if (!table.Rows[i]["Status"].ToString().Equals("Finished"))
                            {
                                isAllFinish = false;
                            }
                        }
                        if (isAllFinish == true)
                        {
                            ClientBiz.SetPosStatu(1, -1); //关闭POS功能
                        }
                    }
                    #endregion
                }
            }
        }


        /// <summary>
        /// 权限控制点
        /// </summary>
        private void CheckAccess()
        {

            DataTable dt = BusinessBiz.GetAccess();
            if (dt != null && dt.Rows.Count > 0)
            {
                //关闭每天数据报表
                if (dt.Select("AccessControlID=11").Length != 0)
                {
                    this.btn_Finish.Enabled = true;
                }
                else
                {
                    this.btn_Finish.Enabled = false;
                }
                //关闭今日利润表
                if (dt.Select("AccessControlID=12").Length != 0)
                {
                    this.btnReport.Enabled = true;
                }
                else
                {
                    this.btnReport.Enabled = false;
                }
            }
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
                    // Fires once 30 s after start or after each login, hides the form, then stops
                    // itself until it is restarted.
                    this.Visible = false;

        timer3.Enabled = false;
        timer3.Stop();
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            // With an hourly interval, about one tick lands in hour 1, so the list is cleared
            // about once a day. _minTime is not reset, so cleared rows do not come back.
            if(DateTime.Now.Hour==1)
            {
                this.listView1.Items.Clear();
            }
        }

        private void timer5_Tick(object sender, EventArgs e)
        {
            // Polls every 2 min until the state is 2, then hands over to the one-minute update
            // poll.
            if (CheckType == 2)
            {
                timer5.Enabled = false;
                timer5.Stop();

                timer6.Enabled = true;
                timer6.Start();
            }
        }

        private void timer6_Tick(object sender, EventArgs e)
        {
            // A tick while the state is not 2 is skipped, but the timer keeps running.
            if (CheckType != 2)
            {
                return;
            }
            int state = ClientBiz.GetUpdate(ShopId, ShopPwd, ShopUniqueCode);
            Common.Common.SaveLog("EposServer启动3分钟后检测更新, 结果:" + state, "test.log");
            // 0 stops polling, 2 launches the loader and exits just like a completed update in
            // ReadLogData, and 1 or any other value keeps polling every minute.
            switch (state)
            {
                case 0: timer6.Enabled = false;timer6.Stop();
                   
                    break;
                case 1: break;
                case 2:
                    {
                        _logWatch.Changed -= LogWatchChanged;
                        SaveLog("Update", "Complete");
                        Process.Start(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EposServerLoad.exe"));
                        Environment.Exit(0);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }


          
        }
    }
}
