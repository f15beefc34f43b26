/*
 * Runs as a Windows service that watches over another service named EposService and restarts or
 * updates it. A one-minute timer restarts EposService when the ChangeServerState stamp is more
 * than two minutes old. From about the eleventh minute, the same timer also installs any new
 * EposService.exe or EposServer.exe found in the Temp folder. A thirty-minute timer restarts
 * EposService during the 5 o'clock hour. A FileSystemWatcher on update.dat drives an update
 * handshake: state 1 stops EposService and answers 2, state 3 starts it and answers 4, and state 5
 * restarts it. Every step is appended to a daily log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Timers;
using System.Threading;

namespace EposServiceRestart
{
    public class EposServiceRestart : ServiceBase
    {
        /// <summary>
        /// Reads the first line of update.dat as an integer; a missing file, a read failure or
        /// non-numeric text all give 0, which matches no case in UpdateWatchChanged.
        /// </summary>
        private int UpdateState
        {
            get
            {
                int state;
                try
                {
                    using (StreamReader reader = new StreamReader(_updateStatuFilePath))
                    {
                        int.TryParse(reader.ReadLine(), out state);
                        reader.Close();
                    }
                }
                catch
                {
                    return 0;
                }
                return state;
            }
        }
        /// <summary>
        /// Shared with the listen timer, which treats its stored time as a heartbeat that goes
        /// stale after two minutes.
        /// </summary>
        private ChangeServerState _changeServerState = new ChangeServerState();
        private readonly string _updateStatuFilePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "update.dat");
        private readonly System.Timers.Timer _timer = new System.Timers.Timer(30 * 60 * 1000); // 1,800,000 thirty minutes
        private readonly System.Timers.Timer _timerListen = new System.Timers.Timer(1 * 60 * 1000);  // 60,000 
        /// <summary>
        /// Raises events as soon as the field is built, but nothing handles them until ServerStart
        /// attaches UpdateWatchChanged.
        /// </summary>
        private FileSystemWatcher statuWatch = new FileSystemWatcher(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "update.dat")
        {
            EnableRaisingEvents = true,
            IncludeSubdirectories = false
        };
        private readonly string _updateFilePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Temp");
        /// <summary>
        /// Counts listen ticks, one per minute; CheckUpdateFile first runs on the 11th tick, about
        /// eleven minutes after start.
        /// </summary>
        private int _serviceRunTime = 0;

        /// <summary>
        /// Only incremented and written to the log, so the log shows how many restarts have been
        /// made.
        /// </summary>
        private int _eposServiceRestartCount = 0;

        private IContainer components;

        public EposServiceRestart()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            ServerStart();
        }

        protected override void OnStop()
        {
            ServerStop();
            base.OnStop();
        }
        /// <summary>
        /// 服务启动
        /// </summary>
        private void ServerStart()
        {
            // Stamping the file now gives EposService two minutes before the listen timer judges
            // the stamp stale.
            _changeServerState.ChangeEposServiceState();
            Savelog("1");
            try
            {
                statuWatch.Changed += UpdateWatchChanged;
                _timer.Start();
                _timer.Elapsed += Timer1Tick;
                _timer.Enabled = true;
                _timerListen.Start();
                _timerListen.Elapsed += TimerListenTick;
                _timerListen.Enabled = true;
            }
            catch (Exception ex)
            {
                Savelog(ex.ToString());
            }
        }
        /// <summary>
        /// 服务停止
        /// </summary>
        private void ServerStop()
        {
            try
            {
                statuWatch.Changed -= UpdateWatchChanged;
                _timer.Stop();
                _timer.Elapsed -= Timer1Tick;
                _timer.Enabled = false;
                _timerListen.Stop();
                _timerListen.Elapsed -= TimerListenTick;
                _timerListen.Enabled = false;
            }
            catch (Exception ex)
            {
                Savelog(ex.ToString());
            }

        }

        //定时任务
        private void Timer1Tick(object sender, EventArgs e)
        {
            // With a 30-minute interval, usually two ticks fall between 5:00 and 5:59, so
            // EposService is normally restarted twice in that hour.
            if (DateTime.Now.Hour == 5)
            {
                RestartEposService();
            }
        }
        private void TimerListenTick(object sender, EventArgs e)
        {
            _serviceRunTime++;
            // Example: a stamp written at 10:00:00 and checked at 10:02:30 is 2.5 minutes old, so
            // EposService is restarted; a missing file reads as one hour old and also causes a
            // restart.
            if ((DateTime.Now - _changeServerState.EposServiceState).TotalMinutes > 2)
            {
                Savelog("EposServiceRestart TimerListenTick _eposServiceRestartCount:" + _eposServiceRestartCount);
                RestartEposService();
                _eposServiceRestartCount++;
            }
            if (_serviceRunTime > 10)
            {
                CheckUpdateFile();
            }
        }

        //监听update状态 处理升级进程
        private void UpdateWatchChanged(object sender, FileSystemEventArgs e)
        {
            // UpdateState is read again by the switch, so the logged value and the value acted on
            // come from two separate reads of the file.
            Savelog("EposServiceRestart UpdateWatchChanged start,UpdateState:" + UpdateState);
            try
            {
                ServiceController controller = new ServiceController("EposService");
                // Writing 2 or 4 through ChangeUpdateStatus changes update.dat and raises this
                // event again, but those values match no case, so the handshake does not loop.
                switch (UpdateState)
                {
                    //更新状态 停止EposService
                    case 1:
                        if (controller.Status == ServiceControllerStatus.Running)
                        {
                            Savelog("UpdateWatchChanged EposService stopping");
                            controller.Stop();
                            // Waits with no timeout, so this handler blocks until EposService
                            // reports Stopped.
                            controller.WaitForStatus(ServiceControllerStatus.Stopped);
                            Savelog("UpdateWatchChanged EposService stopped");
                        }
                        // Answers 2 even when EposService was already stopped, so whoever wrote
                        // state 1 always gets a reply.
                        ChangeUpdateStatus(2);
                        break;
                    //更新状态 更新完成,启动EposService
                    case 3:
                        Savelog("UpdateWatchChanged EposService starting");
                        if (controller.Status == ServiceControllerStatus.Stopped)
                        {
                            controller.Start();
                        }
                        Savelog("UpdateWatchChanged EposService started");
                        ChangeUpdateStatus(4);
                        break;
                    case 5:
                        Savelog("EposServiceRestart UpdateWatchChanged _eposServiceRestartCount:" + _eposServiceRestartCount);
                        RestartEposService();
                        _eposServiceRestartCount++;
                        break;
                }
            }
            catch (Exception ex)
            {
                Savelog("EposServiceRestart UpdateWatchChanged error:" + ex.ToString());
            }
            Savelog("EposServiceRestart UpdateWatchChanged end");

        }

        //更新update状态
        private void ChangeUpdateStatus(int status, int retry = 0)
        {
            // The recursive retry stays inside this lock, which is reentrant for the same thread,
            // and it repeats every 100 ms, 50 times (about 5 s), then gives up.
            lock (this)
            {
                try
                {
                    // OpenOrCreate does not truncate the file, so the written digit replaces only
                    // the first character.
                    using (FileStream stream = new FileStream(_updateStatuFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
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
                    //如文件已被占用 则延迟100毫秒处理  保证有效
                    if (retry >= 50) return;
                    Thread.Sleep(100);
                    ChangeUpdateStatus(status, retry + 1);
                }
            }
        }


        /// <summary>
        /// 重启EposService 没升级文件夹提示
        /// </summary>
        private void RestartEposService()
        {
            ServiceController controller = new ServiceController("EposService");
            // EposService is started below only if it reports Stopped; in any other state, such as
            // StartPending, only the log lines are written.
            if (controller.Status == ServiceControllerStatus.Running)
            {
                Savelog("UpdateWatchChanged2 EposService stopping");
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped);
                Savelog("UpdateWatchChanged2 EposService stopped");
            }
            Savelog("UpdateWatchChanged2 EposService starting");
            if (controller.Status == ServiceControllerStatus.Stopped)
            {
                controller.Start();
            }
            Savelog("UpdateWatchChanged2 EposService started");
        }
        /// <summary>
        /// 杀指定进程
        /// </summary>
        /// <param name="processName"></param>
        private static void KillProcess(string processName)
        {
            // ProcessName has no extension, so "EposServer" matches the EposServer.exe process;
            // every matching instance is killed.
            foreach (Process process in Process.GetProcesses())
            {
                if (process.ProcessName == processName)
                {
                    process.Kill();
                }
            }
        }

        //升级处理
        private void CheckUpdateFile()
        {
            // Example: with the application in C:\App\, the folder is C:\App\Temp, and GetFiles
            // returns full paths such as C:\App\Temp\EposServer.exe.
            string[] files = Directory.GetFiles(_updateFilePath);
            if (files.Any(file => file.Contains("EposService.exe") || file.Contains("EposServer.exe")))
            {
                // Killing EposServer and stopping the service before the copy releases the
                // executables that are about to be overwritten.
                KillProcess("EposServer");
                ServiceController controller = new ServiceController("EposService");
                if (controller.Status == ServiceControllerStatus.Running)
                {
                    Savelog("UpdateWatchChanged2 EposService stopping");
                    controller.Stop();
                    controller.WaitForStatus(ServiceControllerStatus.Stopped);
                    Savelog("UpdateWatchChanged2 EposService stopped");
                }
                foreach (string file in files)
                {
                    // Only files whose path contains one of these two names are installed and
                    // deleted; any other file stays in Temp for EposServerLoad, and alone does not
                    // start this check.
                    if (file.Contains("EposService.exe") || file.Contains("EposServer.exe"))
                    {
                        // Strips the folder and its separator: C:\App\Temp\EposServer.exe loses
                        // C:\App\Temp\ and leaves EposServer.exe, which is then written over the
                        // copy in the application folder.
                        string fileName = file.Remove(0, _updateFilePath.Length + 1);
                        File.Copy(file, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + fileName, true);
                        // Deleting the source keeps the next minute's check from installing the
                        // same file again.
                        File.Delete(file);
                    }
                }
                Savelog("UpdateWatchChanged2 EposService starting");
                if (controller.Status == ServiceControllerStatus.Stopped)
                {
                    controller.Start();
                }
                Savelog("UpdateWatchChanged2 EposService started");
            }
        }
        //记录日志
        private static void Savelog(string log)
        {
            try
            {
                // Writes one UTF-16 file per day under ServerLog, named with the yyyy-MM-dd date
                // plus _UpdateTest.log; any failure, such as a missing ServerLog folder, is
                // swallowed so logging never stops the caller.
                using (StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\ServerLog\\" + DateTime.Now.ToString("yyyy-MM-dd_") + "UpdateTest.log", true, Encoding.Unicode))
                {
                    w.WriteLine(DateTime.Now);
                    w.WriteLine(log);
                    w.WriteLine();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent, then lets the base
        /// service release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the service the name Service1 and creates the container that Dispose later
        /// releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.ServiceName = "Service1";
        }
    }
}
