/*
 * Runs a Windows service whose work is driven by three timers. The one-minute timer handles
 * download sync, web-order checks, the scheduled update and a daily restart. The one-second timer
 * handles uploads and web-order fetches. The ten-second timer pings the local listener port.
 * OnStart starts the timers, then LoadConfig checks the key and sets _checkType, which every tick
 * reads; sync work runs only while it is 2. Completion events from ClientBiz feed back into
 * _checkType and the status files: Status.dat holds the current status number and LogStatus.dat
 * the latest log entry, while the daily log collects every entry.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using EposServer.Biz;
using EposServer.Common;
using Common = EposServer.Common;
using Timer = System.Timers.Timer;

namespace EposService
{
    public class EposService : ServiceBase
    {
        /// <summary>
        /// Indexed by the numeric type passed to SaveLog(int, string); index 0 is blank and only 1
        /// to 5 are accepted, so type 5 logs as "Update".
        /// </summary>
        private static readonly string[] TypeName = new[] { "", "Down", "Up", "Get Web Order", "Check Market", "Update" };
        /// <summary>
        /// One-minute timer; Timer1Tick counts its ticks in _timeSpan, so the intervals tested
        /// there are in minutes.
        /// </summary>
        private readonly Timer _timer = new Timer(1000*60);
        /// <summary>
        /// One-second timer; TimerQuickTick counts its ticks in _timeQuickSpan, so the intervals
        /// tested there are in seconds.
        /// </summary>
        private readonly Timer _timerQuick = new Timer(1000);
        /// <summary>
        /// Ten-second timer whose handler sends one character to the local server port.
        /// </summary>
        private readonly Timer _timer_log = new Timer(1000*10);
        /// <summary>
        /// Holds only the latest status number, rewritten from offset 0 by ChangeStatus.
        /// </summary>
        private readonly string _statuFilePath =
            Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Status.dat");

        /// <summary>
        /// Truncated on every write by ChangeLogStatus, so it keeps only the most recent log entry.
        /// </summary>
        private readonly string _statuLogPath =
             Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "LogStatus.dat");

        /// <summary>
        /// Folder that CopyFile moves downloaded executables out of.
        /// </summary>
        private readonly string _updateFilePath =
            Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Temp");
        /// <summary>
        /// Starts at 9, which is not 2, so until LoadConfig succeeds no tick does sync work and
        /// Timer1Tick retries LoadConfig instead.
        /// </summary>
        private int _checkType = 9;
        /// <summary>
        /// Minute counter for Timer1Tick; wraps to 0 at 120.
        /// </summary>
        private int _timeSpan;
        /// <summary>
        /// Second counter for TimerQuickTick; wraps to 0 at 3600.
        /// </summary>
        private int _timeQuickSpan;
        /// <summary>
        /// Becomes true once DataSync.InitShopSyncConfig succeeds; both ticks retry it until then,
        /// and download sync waits for it.
        /// </summary>
        private bool _isCheckSyncConfig = false;
        private int _shopId;
        private string _shopPwd = "";
        private int _time;
        /// <summary>
        /// True while LoadConfig runs, so Timer1Tick does not start another load during one.
        /// </summary>
        private bool _isLoadConfig = false;
        private System.ComponentModel.IContainer components;
        private ProjectInstaller projectInstaller1;

        private string ShopPwd
        {
            get
            {
                // CheckKey's time output is discarded here; its return value is not checked, so an
                // empty password stays empty and is looked up again on the next read.
                int time = 0;
                if (string.IsNullOrEmpty(_shopPwd))
                {
                    Common.Common.CheckKey(out _shopPwd, out time);
                }
                return _shopPwd;
            }
        }

        private string ShopUniqueCode
        {
            // Not cached; recomputed on every read.
            get { return Common.Common.GetLocalUniqueCode(); }
        }

        private int ShopId
        {
            get
            {
                // A zero result is not cached, so ClientBiz.GetShopId is asked again on each read
                // until it returns a non-zero id.
                if (_shopId == 0)
                {
                    _shopId = ClientBiz.GetShopId();
                }
                return _shopId;
            }
        }

        #region Constructor

        public EposService()
        {
            // Set first so the log calls below and SaveLog's daily log path can resolve.
            SaveErrorLog.SetFilePath(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
            Common.Common.SaveLog("EposService() Start", "test.log");

            InitializeComponent();

            CanShutdown = true;
            CanStop = true;
            // Handler only records the exception in Debug.log; exception objects that are not
            // Exception are ignored.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            Common.Common.SaveLog("EposService() end", "test.log");
        }

        void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            if (ex == null)
                return;
            Common.Common.SaveLog("From Service" + Environment.NewLine + "Message: " + ex.Message + Environment.NewLine + "InnerException: " + ex.InnerException + Environment.NewLine + "Source: " + ex.Source + ex.InnerException + "TargetSite: " + ex.TargetSite + Environment.NewLine + "StackTrace" + ex.StackTrace, "Debug.log");
        }

        #endregion

        #region Event & Method

        /// <summary>
        /// starting..
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // Runs before ServerStart starts the timers and loads configuration.
            new ChangeServerState().ChangeEposServiceState();
            ServerStart();
        }

        private void ServerStart()
        {
            // Timers start before LoadConfig, so early ticks see _checkType still 9 and only try
            // LoadConfig, which the _isLoadConfig flag keeps from overlapping.
            Common.Common.SaveLog("test Start", "test.log");
            SaveLog("test", "Start");
            // Handlers are attached on every start; ServerStop detaches them, so RestartServer
            // does not attach them twice.
            _timer.Elapsed += Timer1Tick;
            _timer.Enabled = true;
            _timer.Start();

            _timer_log.Elapsed += Timer_log_Tick;
            _timer_log.Enabled = true;
            _timer_log.Start();

            _timerQuick.Elapsed += TimerQuickTick;
            _timerQuick.Enabled = true;
            _timerQuick.Start();
            Common.Common.SaveLog("_timer _timer_log _timerQuick Start", "test.log");

            // A failure in LoadConfig or CheckUpdate is logged to Debug1.log and start-up
            // continues; Timer1Tick keeps retrying LoadConfig while _checkType is not 2.
            try
            {
                Common.Common.SaveLog("ServerStart LoadConfig Start", "test.log");
                LoadConfig();
                Common.Common.SaveLog("ServerStart LoadConfig end", "test.log");
                CheckUpdate();
            }
            catch(Exception ex)
            {
                Common.Common.SaveLog("From Service" + Environment.NewLine + "Message: " + ex.Message + Environment.NewLine + "InnerException: " + ex.InnerException + Environment.NewLine + "Source: " + ex.Source + ex.InnerException + "TargetSite: " + ex.TargetSite + Environment.NewLine + "StackTrace" + ex.StackTrace

                    ,"Debug1.log");
            }            
            // Subscribed only after the first load and update check, so completion events before
            // this point are not handled here.
            ClientBiz.FinSyncEvent += ClientBizFinSyncEvent;
        }

        /// <summary>
        /// stopped..
        /// </summary>
        protected override void OnStop()
        {
            ServerStop();
            base.OnStop();
        }

        /// <summary>
        /// RestartServer passes false so the listener keeps running while the timers are reset.
        /// </summary>
        private void ServerStop(bool stopListen = true)
        {
            _timer.Stop();
            _timer.Elapsed -= Timer1Tick;
            _timer.Enabled = false;

            _timer_log.Stop();
            _timer_log.Elapsed -= Timer_log_Tick;
            _timer_log.Enabled = false;

            _timerQuick.Stop();
            _timerQuick.Elapsed -= TimerQuickTick;
            _timerQuick.Enabled = false;

            ClientBiz.FinSyncEvent -= ClientBizFinSyncEvent;

            if (stopListen)
            {
                Listener.Stop();
            }

            // The server is told the service is stopping only when configuration loaded with
            // _checkType 2.
            if (_checkType == 2)
            {
                ClientBiz.SetPosStatu(Common.Common.EposId, 4);//stopping
            }
            SaveLog("Service stop", "stop");
            // Status 7 is written on every stop, including the stop inside RestartServer.
            ChangeStatus(7);
        }

        /// <summary>
        /// pause ..
        /// </summary>
        protected override void OnPause()
        {
            SaveLog("Service pause", "pause");
            // As with shutdown and continue, the server is notified only while _checkType is 2.
            if (_checkType == 2)
            {
                ClientBiz.SetPosStatu(Common.Common.EposId, 3);//Pause..
            }
            base.OnPause();
        }

        /// <summary>
        /// 系统关闭时发生
        /// </summary>
        protected override void OnShutdown()
        {
            if (_checkType == 2)
            {
                ClientBiz.SetPosStatu(Common.Common.EposId, 2);//off power..
            }
            base.OnShutdown();
        }

        /// <summary>
        /// 继续运行时发生
        /// </summary>
        protected override void OnContinue()
        {
            base.OnContinue();

            if (_checkType == 2)
            {
                ClientBiz.SetPosStatu(Common.Common.EposId, 5);//Continue i..
            }
            base.OnContinue();
        }

        private void Timer_log_Tick(object sender, EventArgs e)
        {
            // Opens a TCP connection to the local listener port and writes "t"; if nothing
            // listens, the connect error is logged and the next tick tries again.
            try
            {
                using (TcpClient tcpClient = new TcpClient("127.0.0.1", Common.Common.GetServerPort))
                {
                    using (NetworkStream networkStream = tcpClient.GetStream())
                    {
                        using (StreamWriter streamWriter = new StreamWriter(networkStream))
                        {
                            streamWriter.Write("t");
                            streamWriter.Flush();
                            networkStream.Close();
                            tcpClient.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("Timer_log_Tick error:" + ex.ToString(), "test.log");
            }
        }


        public void RestartServer()
        {
            try
            {
                // Stops timers and the sync event handler but keeps the listener, waits 60
                // seconds, then reruns ServerStart, which reloads configuration and checks for an
                // update.
                ServerStop(false);
                // When called from Timer1Tick at 04:01, the 60-second wait puts the clock past
                // that minute, so the restarted timer cannot trigger the restart again.
                Thread.Sleep(60000);
                ServerStart();
            }
            catch (Exception e)
            {
                SaveLog("Restart failed", e.ToString());
            }
        }

        private void Timer1Tick(object sender, EventArgs e)
        {
            try
            {
                // All periodic work requires _checkType 2; any other value only retries
                // LoadConfig.
                if (_checkType == 2)
                {
                    _timeSpan++;

                    if (!_isCheckSyncConfig)
                    {
                        // Retried every minute until the shop sync config initialises.
                        _isCheckSyncConfig = DataSync.InitShopSyncConfig(ShopId, ShopPwd, ShopUniqueCode);
                    }

                    // Reports status 9 to the server on every minute tick.
                    ClientBiz.SetPosStatu(Common.Common.EposId, 9);
                    // Download sync every 40 minutes (_timeSpan 40, 80, 120), and only after the
                    // sync config is ready.
                    if (_timeSpan % 40 == 0 && _isCheckSyncConfig)
                    {
                        ClientBiz.BeginSyncDataDown(ShopId, ShopPwd, ShopUniqueCode);
                    }
                    // Web-order check every 2 minutes.
                    if (_timeSpan % 2 == 0)
                    {
                        ClientBiz.BeginCheckWebOrder(ShopId);
                    }
                    // Coupon retry runs every minute here and also at the upload interval in
                    // TimerQuickTick.
                    MarketingBiz.BeginCouponRetry();

                    // Update check runs on ticks that fall in the configured Common.Hour and
                    // Common.Minute.
                    if (DateTime.Now.Hour == Common.Common.Hour)       //update at customer time
                    {
                        if (DateTime.Now.Minute == Common.Common.Minute)
                        {
                            CheckUpdate();
                        }
                    }

                    if (DateTime.Now.Hour == 04)//every 4 o'clock .  restart service
                    {
                        if (DateTime.Now.Minute == 01)
                        {
                            // Timers stop before the restart so no further ticks run during the
                            // 60-second wait; ServerStart starts them again.
                            _timer.Stop();
                            _timerQuick.Stop();
                            RestartServer();
                            // After this service restarts, the EposServiceRestart service is
                            // restarted too; the return skips the counter wrap for this tick.
                            RestartEposServiceRestart();
                            return;
                        }
                    }

                    // 120 is a multiple of both 40 and 2, so wrapping here keeps the download and
                    // web-order rhythms unbroken.
                    if (_timeSpan == 120)
                    {
                        _timeSpan = 0;
                    }
                }
                else
                {
                    Common.Common.SaveLog($"Timer1Tick _checkType:{_checkType}", "test.log");
                    // Retries configuration each minute while no load is already in progress,
                    // including after CheckKey left _checkType at 4.
                    if (!_isLoadConfig)
                    {
                        LoadConfig();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in a tick is logged and the timer keeps running.
                Common.Common.SaveLog("Timer1Tick error:" + ex.ToString(), "test.log");
            }
        }

        private void TimerQuickTick(object sender, EventArgs e)
        {
            try
            {
                if (_checkType == 2)
                {
                    if (!_isCheckSyncConfig)
                    {
                        // Same lazy initialisation as in Timer1Tick, retried every second until it
                        // succeeds.
                        _isCheckSyncConfig = DataSync.InitShopSyncConfig(ShopId, ShopPwd, ShopUniqueCode);
                    }

                    _timeQuickSpan++;

                    // Intervals are in seconds; with UploadInterval 30, upload runs at 30, 60, 90
                    // and so on. A zero interval throws DivideByZeroException, which the catch
                    // logs.
                    if (_timeQuickSpan % Common.Common.UploadInterval == 0)
                    {
                        MarketingBiz.BeginCouponRetry();
                        ClientBiz.BeginSyncDataUp(ShopId, ShopPwd, ShopUniqueCode, true);
                    }
                    if (_timeQuickSpan % Common.Common.GetWebOrderInterval == 0)
                    {
                        ClientBiz.BeginGetWebOrder(ShopId, ShopPwd, ShopUniqueCode);
                    }

                    // Wrapping after an hour changes the gap for intervals that do not divide
                    // 3600: with interval 7 the last run is at 3598 and the next at 7, nine ticks
                    // later.
                    if (_timeQuickSpan == 3600)
                    {
                        _timeQuickSpan = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("TimerQuickTick error:" + ex.ToString(), "test.log");

            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void CheckUpdate()
        {
            // All three timers stop so no tick runs while the update is fetched and applied; every
            // exit path below starts them again.
            _timer.Stop();
            _timer_log.Stop();
            _timerQuick.Stop();

            // Type 5 logs as "Update" in both the daily log and LogStatus.dat.
            SaveLog(5, "Start");

            Action<Delegate> task = (value) =>
            {
                Common.Common.SaveLog("ClientBiz.GetUpdate start", "test.log");
                // Result 0 means no new file, 1 failure and 2 new files downloaded; any other
                // value logs nothing but still resets status and timers.
                var result = ClientBiz.GetUpdate(ShopId, ShopPwd, ShopUniqueCode);
                Common.Common.SaveLog("ClientBiz.GetUpdate end", "test.log");

                Thread.Sleep(1000);
                switch (result)
                {
                    case 0:
                        SaveLog(5, "No new file");
                        break;
                    case 1:
                        SaveLog(5, "Failed");
                        break;
                    case 2:
                        // Moves the new executables into place and restarts or installs
                        // EposServiceRestart before logging success.
                        UpdateEposServiceRestart();
                        SaveLog(5, "Succeed");
                        break;
                }
                // Status 2 is written after every result, including failure.
                ChangeStatus(2);

                _timer.Start();
                _timer_log.Start();
                _timerQuick.Start();
            };

            Action<Delegate> timeOutAction = (value) =>
            {
                // Restores the same status and timers as the end of the task, without logging.
                ChangeStatus(2);

                _timer.Start();
                _timer_log.Start();
                _timerQuick.Start();
            };

            TimeOutBiz timeOutBiz = new TimeOutBiz(task, timeOutAction);
            // Waits up to 120 seconds; if Wait returns false, a failure is logged and status and
            // timers are restored here.
            if (!timeOutBiz.Wait(1000 * 120))
            {
                SaveLog(5, "Failed");
                ChangeStatus(2);

                _timer.Start();
                _timer_log.Start();
                _timerQuick.Start();
            }
        }

        private void LoadConfig()
        {
            // The finally block clears the flag even when a step throws.
            _isLoadConfig = true;
            try
            {
                // Configuration is written before the key check so the key and load steps below
                // can read it.
                Common.Common.ConfigWrite();
                Common.Common.SaveLog("CheckKey Start", "test.log");
                // Any key result other than 2 sets status and _checkType to 4, so no sync work
                // runs and Timer1Tick retries each minute.
                if (Common.Common.CheckKey(out _shopPwd, out _time) != 2)
                {
                    ChangeStatus(4);
                    _checkType = 4;
                }
                else
                {
                    Common.Common.SaveLog("LoadConfig Start", "test.log");
                    // The value from Common.LoadConfig becomes both _checkType and the written
                    // status; only 2 enables the timers' work.
                    _checkType = Common.Common.LoadConfig();
                    Common.Common.SaveLog($"_checkType：{_checkType}", "test.log");
                    Common.Common.SaveLog("LoadConfig end", "test.log");
                    ChangeStatus(_checkType);
                }

                Common.Common.SaveLog($"_checkType：{_checkType}", "test.log");

                Common.Common.SaveLog("CheckKey end", "test.log");
                if (_checkType == 2)
                {
                    // When no key is stored, the local key string is saved unless _shopPwd equals
                    // one of the two listed values while ShopId is not the id paired with that
                    // value.
                    if (Common.Common.GetConfigKeyString() == "")
                    {
                        if(((_shopPwd != "SHOP_KEY_PLACEHOLDER_A" && _shopPwd != "SHOP_KEY_PLACEHOLDER_B") || (ShopId == 169 && _shopPwd == "SHOP_KEY_PLACEHOLDER_A") || (ShopId == 583 && _shopPwd == "SHOP_KEY_PLACEHOLDER_B")))
                        {
                            Common.Common.SetServerConfig("Key", Common.Common.GetKeyString());
                        }                    
                    }

                    // EposId is checked before SetPosStatu below uses it.
                    Common.Common.CheckEposId();
                    ClientBiz.SetConfig(ShopId, ShopPwd, Common.Common.GetLocalUniqueCode());
                    ClientBiz.SetPosStatu(Common.Common.EposId, 1);//start..
                    // Initialised here too, so the first tick does not have to do it.
                    _isCheckSyncConfig = DataSync.InitShopSyncConfig(ShopId, ShopPwd, ShopUniqueCode);
                    Common.Common.SaveLog($"_isCheckSyncConfig:{_isCheckSyncConfig}", "test.log");
                    Common.Common.SetOrderTimeMin();
                    // If the key is still empty, for example because the pairing test skipped it,
                    // the password from the server is stored when it is non-empty.
                    if (Common.Common.GetConfigKeyString() == "")
                    {
                       string pw = ClientBiz.GetShopPwd();

                        if (pw.Length > 0)
                        {
                            Common.Common.SetServerConfig("Key", pw);
                        }
                    }
                }
                // The listener starts whatever _checkType is, and only if it is not already
                // running.
                if (!Listener.ListenerRun)
                {
                    Listener.Start();
                }
            }
            finally
            {
                _isLoadConfig = false;
            }
        }

        private void ChangeStatus(int status, int retry = 0)
        {
            // Serialises writers on this instance; on an IO error it retries up to 50 times 100 ms
            // apart, about 5 seconds, then gives up silently.
            lock (this)
            {
                try
                {
                    using (FileStream stream = new FileStream(_statuFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            writer.Write(status.ToString());
                            writer.Close();
                            stream.Close();
                        }
                    }
                }
                catch
                {
                    if (retry < 50)
                    {
                        Thread.Sleep(100);
                        ChangeStatus(status, retry + 1);
                    }
                }
            }
        }

        private void ChangeLogStatus(string type, string message, int retry = 0)
        {
            // FileMode.Truncate needs an existing file, so an empty one is created first.
            if (!File.Exists(_statuLogPath))
                File.Create(_statuLogPath).Dispose();

            lock (this)
            {
                try
                {
                    // Truncation replaces the previous entry with a timestamp, type, message and
                    // blank line; failures retry like ChangeStatus.
                    using (FileStream stream = new FileStream(_statuLogPath, FileMode.Truncate, FileAccess.ReadWrite, FileShare.Read))
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            writer.WriteLine(type);
                            writer.WriteLine(message);
                            writer.WriteLine("");
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
                catch
                {
                    if (retry < 50)
                    {
                        Thread.Sleep(100);
                        ChangeLogStatus(type, message, retry + 1);
                    }
                }
            }
        }
        private void ClientBizFinSyncEvent(int type, int result, bool isAuto)
        {
            // Type 4 sets _checkType and status to 2 and logs the count sent. Type 6 sets both to
            // 6, which stops the timers' sync work. Type 7 runs CheckUpdate. Other types set
            // _checkType to 2, and only non-automatic runs update status and log the result text;
            // results outside 0 to 3 log nothing.
            switch (type)
            {
                case 4:
                    _checkType = 2;
                    ChangeStatus(2);//success
                    SaveLog(type, string.Format("Send {0} mmessage", result));
                    break;
                case 6:
                    _checkType = 6;
                    ChangeStatus(6);
                    break;
                case 7:
                    Common.Common.SaveLog("CheckUpdate Start", "test.log");
                    CheckUpdate();
                    Common.Common.SaveLog("CheckUpdate end", "test.log");
                    break;
                default:
                    _checkType = 2;
                    if (!isAuto)
                    {
                        ChangeStatus(2);
                        switch (result)
                        {
                            case 0:
                                SaveLog(type, "Success");
                                break;
                            case 1:
                                SaveLog(type, "No Data");
                                break;
                            case 2:
                                SaveLog(type, "Failed");
                                break;
                            case 3:
                                SaveLog(type, "Database error");
                                break;
                        }
                    }
                    break;
            }
        }

        private void SaveLog(int type, string message)
        {
            // Types outside 1 to 5 are dropped. Type 3, web orders, goes only to the daily log and
            // never replaces LogStatus.dat.
            if (type < 1 || type > 5)
            {
                return;
            }
            SaveLog(TypeName[type], message);
            if (type != 3)
            {
                ChangeLogStatus(TypeName[type], message);
            }
        }

        private void SaveLog(string type, string message, int retry = 0)
        {
            lock (this)
            {
                try
                {
                    // Appends UTF-16 text to the day's log file; IO failures retry up to 50 times
                    // 100 ms apart.
                    using (StreamWriter writer = new StreamWriter(SaveErrorLog.TodayLogPath, true, Encoding.Unicode))
                    {
                        writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        writer.WriteLine(type);
                        writer.WriteLine(message);
                        writer.WriteLine("");
                        writer.Flush();
                        writer.Close();
                    }
                }
                catch
                {
                    if (retry < 50)
                    {
                        Thread.Sleep(100);
                        SaveLog(type, message, retry + 1);
                    }
                }
            }
        }

        private void UpdateEposServiceRestart()
        {
            try
            {
                string nameService = "EposServiceRestart";
                // An installed service is stopped, its files replaced and then started. Otherwise
                // the files are copied and the executable next to this assembly is installed.
                if (ServiceIsExisted(nameService))
                {
                    using (ServiceController controller = new ServiceController(nameService))
                    {
                        if (controller.Status == ServiceControllerStatus.Running || controller.Status == ServiceControllerStatus.StartPending)
                        {
                            controller.Stop();
                            controller.WaitForStatus(ServiceControllerStatus.Stopped);
                        }
                        CopyFile();
                        if (controller.Status == ServiceControllerStatus.Stopped)
                        {
                            controller.Start();
                        }
                    }
                }
                else
                {
                    CopyFile();
                    string exepath = Assembly.GetExecutingAssembly().Location;
                    // Builds the sibling path, so ...\Svc\EposService.exe becomes
                    // ...\Svc\EposServiceRestart.exe.
                    string filepath = exepath.Substring(0, exepath.LastIndexOf('\\') + 1) + nameService + ".exe";
                    InstallmyService(null, filepath);
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("From Service" + Environment.NewLine + "Message: " + ex.Message + Environment.NewLine + "InnerException: " + ex.InnerException + Environment.NewLine + "Source: " + ex.Source + ex.InnerException + "TargetSite: " + ex.TargetSite + Environment.NewLine + "StackTrace" + ex.StackTrace
                    , "Debug1.log");
            }
        }

        public void RestartEposServiceRestart()
        {
            // Only a running service is stopped; a stopped one is then started. If the service is
            // not installed, reading Status throws, and Timer1Tick's catch logs it.
            using (ServiceController controller = new ServiceController("EposServiceRestart"))
            {
                if (controller.Status == ServiceControllerStatus.Running)
                {
                    controller.Stop();
                    controller.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                if (controller.Status == ServiceControllerStatus.Stopped)
                {
                    controller.Start();
                }
            }
        }
        private bool ServiceIsExisted(string serviceName)
        {
            foreach (ServiceController s in ServiceController.GetServices())
            {
                using (s)
                {
                    // Exact, case-sensitive comparison of service names.
                    if (s.ServiceName == serviceName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public static void InstallmyService(IDictionary stateSaver, string filepath)
        {
            // Installs and commits in a fresh context; UpdateEposServiceRestart passes a null
            // state. Exceptions reach the caller.
            AssemblyInstaller myAssemblyInstaller = new AssemblyInstaller
                                                        {
                                                            UseNewContext = true,
                                                            Path = filepath
                                                        };
            myAssemblyInstaller.Install(stateSaver);
            myAssemblyInstaller.Commit(stateSaver);
            myAssemblyInstaller.Dispose();
        }

        private bool UninstallService(string nameService)
        {
            // Returns true when the service is not installed or uninstalls without throwing;
            // returns false when uninstall throws.
            bool bResult = true;
            if (ServiceIsExisted(nameService))
            {
                try
                {
                    string exepath = Assembly.GetExecutingAssembly().Location;
                    string filepath = exepath.Substring(0, exepath.LastIndexOf('\\') + 1) + nameService + ".exe";
                    UnInstallmyService(filepath);
                }
                catch
                {
                    bResult = false;
                }
            }
            return bResult;
        }
        public static void UnInstallmyService(string filepath)
        {
            AssemblyInstaller myAssemblyInstaller = new AssemblyInstaller()
                                                        {
                                                            UseNewContext = true,
                                                            Path = filepath
                                                        };
            myAssemblyInstaller.Uninstall(null);
            myAssemblyInstaller.Dispose();
        }

        private void CopyFile()
        {
            // Throws if the Temp folder is missing; UpdateEposServiceRestart catches and logs
            // that.
            string[] fileNames = Directory.GetFiles(_updateFilePath);
            foreach (string source in fileNames)
            {
                // Only the restart and loader executables are moved; other files stay in Temp.
                if (source.Contains("EposServiceRestart.exe") || source.Contains("EposServerLoad.exe"))
                {
                    // Strips the folder and its separator, so Temp\EposServerLoad.exe becomes
                    // EposServerLoad.exe, which then overwrites the copy in the application base.
                    string fileName = source.Remove(0, _updateFilePath.Length + 1);
                    File.Copy(source, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + fileName, true);
                    File.Delete(source);
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases designer components only on an explicit dispose.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the installer component and sets the service name this class runs under.
        /// </summary>
        private void InitializeComponent()
        {
            projectInstaller1 = new ProjectInstaller();
            this.ServiceName = "EposService";
        }
    }
}
