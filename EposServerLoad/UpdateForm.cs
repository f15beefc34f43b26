/*
 * Drives the file-copy half of an update and coordinates with EposServer through the integer in
 * update.dat. The constructor creates Temp if needed and watches update.dat. When Temp holds
 * files, it signals EposServer to stop and sets the state to WaitForCopy; with no files it starts
 * EposServer.exe and UpdateForm_Load exits. Each change to update.dat calls UpdateWatchChanged,
 * which reads the state. On RemoveSuccess it kills EposServer, copies Temp's files into the
 * working directory and writes CopyCompleted; on UpdateToServer it restarts EposServer and closes
 * the form. _handledState makes each of those two steps run once.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace EposServerLoad
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// update.dat holds the shared update state as an integer on its first line; UpdateState
        /// reads it and ChangeUpdateStatus writes it.
        /// </summary>
        private readonly string _updateStatuFilePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "update.dat");//状态文件路径
        private readonly string _updateFilePath = Path.Combine(Application.StartupPath, "Temp");//文件存放路径
        /// <summary>
        /// It starts at 0, so the first RemoveSuccess and the first UpdateToServer each pass the
        /// check in UpdateWatchChanged.
        /// </summary>
        private int _handledState; // the last state UpdateWatchChanged acted on

        private int UpdateState
        {
            get
            {
                int updateState;
                try
                {
                    using (var reader = new StreamReader(_updateStatuFilePath))
                    {
                        // TryParse leaves 0 when the line is not a whole number, such as "3x" or
                        // an empty file, and a missing or locked file also yields 0; neither
                        // matches a handled case.
                        int.TryParse(reader.ReadLine(), out updateState);
                        reader.Close();
                    }
                }
                catch
                {
                    return 0;
                }
                return updateState;
            }
        }


        public UpdateForm()
        {
            InitializeComponent();

            #region

            //新建立文件夹
            if (!Directory.Exists(_updateFilePath))
            {
                Directory.CreateDirectory(_updateFilePath);
            }

            #region 文件监听,update.dat监听
            // Watches update.dat in the current working directory; Changed is raised on a
            // thread-pool thread, so the handler runs off the UI thread.
            var fsw = new FileSystemWatcher(@".\", "update.dat")
            {
                EnableRaisingEvents = true,
                IncludeSubdirectories = false
            };
            fsw.Changed += UpdateWatchChanged; //添加处理函数

            #endregion

            if (!Directory.Exists(_updateFilePath))
            {
                Savelog("No file,Path:" + _updateFilePath);
                Process.Start("EposServer.exe");
                return;
            }
            Savelog("updateFilePath:" + _updateFilePath);

            // Only files directly inside Temp count; with none, EposServer.exe is started
            // unchanged and UpdateForm_Load then ends this process.
            var files = Directory.GetFiles(_updateFilePath);
            if (files.Length > 0)
            {
                Savelog("file.Length:" + files.Length);

                // Writes the WaitForRemove value to Status.dat in the working directory, then sets
                // update.dat to WaitForCopy 2 s later; both steps block the UI thread before the
                // form is shown.
                using (var writer = new StreamWriter("Status.dat"))
                {
                    writer.WriteLine((int)UpdateStatus.WaitForRemove);//关闭EposServer
                    writer.Close();
                }

                Savelog("Status.dat:" + (int)UpdateStatus.WaitForRemove);

                Thread.Sleep(2000);

                Savelog("ChangeUpdateStatus:" + (int)UpdateStatus.WaitForCopy);
                ChangeUpdateStatus((int)UpdateStatus.WaitForCopy);

            }
            else
            {
                Savelog("No file");
                Process.Start("EposServer.exe");
            }
            #endregion
        }

        /// <summary>
        /// 更新状态CHANGE重写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateWatchChanged(object sender, FileSystemEventArgs e)
        {
            Savelog("EposServerLoad UpdateWatchChanged start,UpdateState" + UpdateState);
            try
            {
                // Changed can fire several times for one write, and this updater's own writes to
                // update.dat fire it too. Only RemoveSuccess and UpdateToServer act, each once, so
                // WaitForCopy and CopyCompleted are ignored.
                switch (UpdateState)
                {
                    case (int)UpdateStatus.RemoveSuccess:
                        { 
                            // Interlocked.Exchange stores the new state and returns the old one,
                            // so a repeated event for the same state finds it already stored and
                            // skips.
                            if (Interlocked.Exchange(ref _handledState, (int)UpdateStatus.RemoveSuccess) == (int)UpdateStatus.RemoveSuccess) break;
                            Process[] processes = Process.GetProcesses();
                            for (int i = 0; i < processes.Length; i++)
                            {
                                Process process = processes[i];
                                // Matches only processes named exactly EposServer,
                                // case-sensitively, and kills each one.
                                if (string.Compare(process.ProcessName, "EposServer") == 0)
                                {
                                    process.Kill();
                                }
                            }
                            // Waits 15 s after the kills before copying; a file that is still
                            // locked then fails on its own in CopyUpdate and stays in Temp.
                            Thread.Sleep(15000);

                            CopyUpdate();
                            //设置新状态
                            ChangeUpdateStatus((int)UpdateStatus.CopyCompleted); ; //用于判断复制完成
                        }
                        break;
                    case (int)UpdateStatus.UpdateToServer:
                        {
                            if (Interlocked.Exchange(ref _handledState, (int)UpdateStatus.UpdateToServer) == (int)UpdateStatus.UpdateToServer) break;
                            Savelog("EposService started");
                            Process p = new Process();
                            p.StartInfo.FileName = "EposServer.exe";
                            Savelog("EposServer starting");
                            // Starts EposServer.exe from the working directory and waits 5 s, then
                            // closes the form, which ends Application.Run and so the updater.
                            p.Start();
                            Thread.Sleep(5000);
                            Savelog("EposServer started");
                            Application.Exit();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Savelog("EposServerLoad UpdateWatchChanged error:"+ex.ToString());
            }
            Savelog("EposServerLoad UpdateWatchChanged end");
        }

        #region

        /// <summary>
        /// 复制文件
        /// </summary>
        private void CopyUpdate()
        {
            Savelog("CopyUpdate start");
            var files = Directory.GetFiles(_updateFilePath);
            foreach (var fullFileName in files)
            {
                try
                {
                    // Strips the Temp path and its separator to leave a relative name: with Temp
                    // at C:\App\Temp, C:\App\Temp\a.dll becomes a.dll, which is copied into the
                    // current directory and overwrites any file of that name there.
                    string fileName = fullFileName.Remove(0, _updateFilePath.Length + 1);
                    File.Copy(fullFileName, fileName, true);
                    // Only a copied file is deleted; one whose copy failed stays in Temp.
                    File.Delete(fullFileName);
                }
                catch (Exception ex)
                {
                    Savelog("CopyUpdate fullFileName:" + fullFileName + " error" + ex.ToString());
                }
            }
            Savelog("CopyUpdate end");
        }

        /// <summary>
        /// 更改状态文件
        /// </summary>
        /// <param name="status"></param>
        private void ChangeUpdateStatus(int status, int retry = 0)
        {
            try
            {
                // OpenOrCreate with FileShare.Read lets the other process read the state while it
                // is written; the number is written as text from the start of the file in the
                // StreamWriter's default UTF-8.
                using (var fs = new FileStream(_updateStatuFilePath, FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.Read))
                {
                    fs.Seek(0, SeekOrigin.Begin); //将流的当前位置设置为在流中的指定值
                    using (var writer = new StreamWriter(fs)) //建立写入器，将值按UTF编码方式写入文件
                    {
                        writer.Write(status.ToString());//写入状态
                        writer.Close();
                        fs.Close();
                    }
                }
            }
            catch
            {
                // On any failure, such as the other process holding the file, the write is retried
                // every 100 ms, 50 times (about 5 s), then given up.
                if (retry >= 50) return;
                Thread.Sleep(100);
                ChangeUpdateStatus(status, retry + 1);
            }
        }
        #endregion

        /// <summary>
        /// Uses the same entry format as Program.Savelog but writes to UpdateTest.log, and swallows
        /// any failure.
        /// </summary>
        private void Savelog(string log)
        {
            try
            {
                using (var streamwriter = new StreamWriter(Application.StartupPath + "\\UpdateTest.log", true, System.Text.Encoding.Unicode))
                {
                    streamwriter.WriteLine(DateTime.Now);
                    streamwriter.WriteLine(log);
                    streamwriter.WriteLine();
                }
            }
            catch { }

        }

        /// <summary>
        /// Runs after the constructor: if Temp is missing or empty, Environment.Exit ends the
        /// process at once, and in the empty case the constructor has already started
        /// EposServer.exe.
        /// </summary>
        private void UpdateForm_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(_updateFilePath))
            {
                Savelog("UpdateForm_Load No file,Path:"+ _updateFilePath);
                Environment.Exit(0);
                return;
            }

            var files = Directory.GetFiles(_updateFilePath);
            if (files.Length == 0)
            {
                Savelog("UpdateForm_Load No file");
                Environment.Exit(0);
            }
        }
    }
}
