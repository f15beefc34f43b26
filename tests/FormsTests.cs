/*
 * Drives EposServer's Windows Forms on a real window thread. It covers NewServiceForm reacting to
 * Status.dat and LogStatus.dat and sending command strings over TCP, and the report files
 * ReportForm loads. It also covers CheckAccessForm refusing a login without a database, the soft
 * keyboard's typing and resizing, ServiceForm showing sync results on its own thread, and the day
 * report with no database. InInstallFolder gives each test a temp working folder and a Config.xml
 * whose ServerPort is a loopback listener that keeps the full text of each connection. It runs the
 * body on an STA thread and restores the config, working folder and log path afterwards, deleting
 * host folders the test created. WaitFor pumps messages so the form's timers and invoked calls run
 * while the test waits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using EposServer;
using EposServer.Biz;
using EposServer.Common;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Tests
{
    public class FormsTests
    {
        /// <summary>
        /// The ten report resource names. Names ending in _Cash take the cash binding; the others
        /// take the sales binding.
        /// </summary>
        private static readonly string[] Reports =
        {
            "ReportA4", "ReportRp", "ReportRp_58", "ReportRp_70", "ReportRp_76",
            "ReportA4_Cash", "ReportRp_Cash", "ReportRp_58_Cash", "ReportRp_70_Cash", "ReportRp_76_Cash"
        };

        [Fact]
        public void NewServiceFormShowsStatusAndSendsCommands()
        {
            InInstallFolder(received =>
            {
                // Status 4 must show "Key Error." and leave both sync buttons disabled.
                File.WriteAllText("Status.dat", "4\r\n");
                var form = new NewServiceForm();
                form.Show();
                var down = form.Controls["btnDataSyncDown"];
                var up = form.Controls["btnDataSyncUp"];
                Assert.True(WaitFor(() => form.Controls["lbMessage"].Text == "Key Error."));
                Assert.False(down.Enabled || up.Enabled);

                File.WriteAllText("Status.dat", "2\r\n");
                // Status 2 enables both buttons and sends "101" exactly once.
                Assert.True(WaitFor(() => down.Enabled && up.Enabled && Count(received, "101") == 1));
                // A later ready status enables the buttons again but asks for no second update.
                ((Button)down).PerformClick();
                // Starting a down sync disables the up button until the next ready status.
                Assert.False(up.Enabled);
                // The trailing space changes the file's text while it still reads as status 2.
                File.WriteAllText("Status.dat", "2 \r\n");
                Assert.True(WaitFor(() => up.Enabled && Count(received, "102") == 1));
                ((Button)up).PerformClick();
                // The up button sends "103". The next check confirms "101" was still sent only
                // once.
                Assert.True(WaitFor(() => Count(received, "103") == 1));
                Assert.Equal(1, Count(received, "101"));
                form.Dispose();
            });
        }

        [Fact]
        public void NewServiceFormListsOnlyNewerLogRecords()
        {
            InInstallFolder(received =>
            {
                File.WriteAllText("Status.dat", "4\r\n");
                // The times are formatted as the list displays them: shown is 10 minutes old,
                // older 20 and newer 5.
                var shown = DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss");
                var older = DateTime.Now.AddMinutes(-20).ToString("yyyy-MM-dd HH:mm:ss");
                var newer = DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss");
                // Each record is three lines: time, action and result.
                File.WriteAllText("LogStatus.dat", shown + "\r\nDown\r\nSucceed\r\n");
                var form = new NewServiceForm();
                form.Show();
                var list = (ListView)form.Controls["listView1"];
                Assert.Single(list.Items);
                Assert.Equal("Down", list.Items[0].SubItems[0].Text.Trim());
                Assert.Equal(shown, list.Items[0].SubItems[1].Text);
                Assert.Equal("Succeed", list.Items[0].SubItems[2].Text);

                // EposService writes its records with Mono's LF line ends.
                File.WriteAllText("LogStatus.dat", shown + "\nDown\nSucceed\n" + older + "\nUp\nFailed\n" + newer + "\nClear Data\nSuccess\n\n");
                // After the rewrite, the record 10 minutes old is already listed. The 20-minute
                // record is older than it and is skipped. The 5-minute record is added at the top,
                // giving 2 items with Clear Data at index 0. The extra DoEvents lets any further
                // refresh finish before counting.
                Assert.True(WaitFor(() => list.Items.Count > 1));
                Application.DoEvents();
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("Clear Data", list.Items[0].SubItems[0].Text.Trim());
                Assert.Equal(newer, list.Items[0].SubItems[1].Text);
                form.Dispose();
            });
        }

        /// <summary>
        /// ReportForm binds one of two sets of data sources and parameters; every file its
        /// paper and report buttons load must declare exactly what that binder supplies.
        /// </summary>
        [Fact]
        public void ReportFilesAreWrittenFromResourcesAndTakeReportFormBinding()
        {
            // The binders are read from ReportForm.cs source in the repository, not from the
            // compiled form.
            var source = File.ReadAllText(Path.Combine(RepoRoot(), "EposServer", "ReportForm.cs"));
            var sales = Binding(source, "BindRpData");
            var cash = Binding(source, "BindCashRpData");
            // Both binders set the same 11 parameter names; only their data source lists may
            // differ.
            Assert.Equal(11, sales.Item2.Length);
            Assert.Equal(sales.Item2, cash.Item2);
            InInstallFolder(received =>
            {
                File.WriteAllText("Status.dat", "4\r\n");
                // Creating and disposing NewServiceForm is enough for the report files to be
                // written from the RdlcResource resources.
                new NewServiceForm().Dispose();
                var rm = new ResourceManager("EposServer.RdlcResource", typeof(NewServiceForm).Assembly);
                foreach (var name in Reports)
                {
                    var path = Path.Combine(Application.StartupPath, "ReportFile", name + ".rdlc");
                    // Each written file must equal its resource byte for byte.
                    Assert.Equal((byte[])rm.GetObject(name), File.ReadAllBytes(path));
                    var binding = name.EndsWith("_Cash") ? cash : sales;
                    var viewer = new ReportViewer { ProcessingMode = ProcessingMode.Local };
                    viewer.LocalReport.ReportPath = path;
                    foreach (var dataSet in binding.Item1)
                    {
                        // An empty table goes under each data source name the binder uses, so the
                        // report sees the same names as in ReportForm.
                        viewer.LocalReport.DataSources.Add(new ReportDataSource(dataSet, new DataTable()));
                    }
                    viewer.LocalReport.SetParameters(binding.Item2.Select(p => new ReportParameter(p, "")));
                    viewer.RefreshReport();
                    // The viewer's first child control text must begin with the binder's first
                    // parameter name and a colon.
                    Assert.StartsWith(binding.Item2[0] + ":", viewer.Controls[0].Text);
                }
            });
        }

        [Fact]
        public void CheckAccessFormWithoutDatabaseRefusesAndStaysOpen()
        {
            InInstallFolder(received =>
            {
                // Kept to prove that a refused login leaves the static StaffId unchanged.
                var staffId = EposServer.Common.Common.StaffId;
                var form = new CheckAccessForm();
                form.Show();
                form.Controls["txtName"].Text = "admin";
                form.Controls["txtPassword"].Text = "1234";
                ((Button)form.Controls["btnOK"]).PerformClick();
                Application.DoEvents();
                // A refused login keeps the form open with no DialogResult and shows the error
                // label.
                Assert.True(form.Visible);
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Controls["lbError"].Visible);
                Assert.Equal(staffId, EposServer.Common.Common.StaffId);
                form.Dispose();
            });
        }

        [Fact]
        public void KeyboardKeysReachTheBoundBox()
        {
            RunSta(() =>
            {
                var form = new CheckAccessForm();
                form.Show();
                Application.DoEvents();
                var keys = form.Controls["softKeyBoard1"].Controls;
                var name = form.Controls["txtName"];
                var password = form.Controls["txtPassword"];
                // Right after Show, the keyboard's target box is the name box.
                Assert.Same(name, SendMessageBean.Tx);
                ((Button)keys["Key_bottonA"]).PerformClick();
                ((Button)keys["Key_bottonB"]).PerformClick();
                ((Button)keys["Botton_Backspace"]).PerformClick();
                ((Button)keys["n_button1"]).PerformClick();
                // Worked trace: A gives "a", B gives "ab", Backspace gives "a", and 1 gives "a1".
                Assert.Equal("a1", name.Text);

                // Moving focus moves the keyboard's target, so shift then A types "A" into the
                // password box only.
                password.Focus();
                ((Button)keys["button_shift"]).PerformClick();
                ((Button)keys["Key_bottonA"]).PerformClick();
                Assert.Equal("A", password.Text);
                Assert.Equal("a1", name.Text);
                form.Dispose();
            });
        }

        /// <summary>
        /// The data source names and the parameter names one binder method of ReportForm sets.
        /// </summary>
        private static Tuple<string[], string[]> Binding(string source, string method)
        {
            // Singleline lets .*? span lines. The lazy match stops at the first RefreshReport
            // after the method's signature. "BindRpData\(\)" cannot match inside
            // "BindCashRpData()" because of the preceding "void ". If there is no match, the body
            // is empty and both arrays are empty.
            var body = Regex.Match(source, "void " + method + @"\(\).*?RefreshReport", RegexOptions.Singleline).Value;
            // Item1 holds the data source names and Item2 the parameter names, each in source
            // order.
            return Tuple.Create(
                Regex.Matches(body, "new ReportDataSource\\(\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray(),
                Regex.Matches(body, "new ReportParameter\\(\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray());
        }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the host folder to the first one holding an EposServer folder. If
            // there is none, Parent becomes null at the root and the loop throws.
            while (!Directory.Exists(Path.Combine(dir.FullName, "EposServer")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        private static int Count(List<string> received, string message)
        {
            // The listener thread adds to the list concurrently, so reads take the same lock.
            lock (received)
            {
                return received.Count(m => m == message);
            }
        }

        /// <summary>
        /// Runs the body on a window thread with a temporary install folder as the working folder
        /// and Config.xml pointing ServerPort at a listener that collects each message sent to it.
        /// </summary>
        private static void InInstallFolder(Action<List<string>> body)
        {
            // A unique folder per call, so parallel or repeated runs don't share files.
            var folder = Path.Combine(Path.GetTempPath(), "EposFormsTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var config = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Config.xml");
            // null means there was no config, so the finally block deletes the one written instead
            // of restoring it.
            var oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            var oldDirectory = Environment.CurrentDirectory;
            var oldLogPath = SaveErrorLog.LogPath;
            // NewServiceForm writes ReportFile and ServerLog beside the running program, here the test host.
            var hostFolders = new[] { "ReportFile", "ServerLog" }.Select(f => Path.Combine(Application.StartupPath, f)).Where(f => !Directory.Exists(f)).ToList();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new List<string>();
            new Thread(() =>
            {
                // Stopping the listener in the finally block makes AcceptTcpClient throw
                // SocketException, which ends this thread.
                try
                {
                    while (true)
                    {
                        using (var client = listener.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream()))
                        {
                            // ReadToEnd reads until the sender closes, so each connection becomes
                            // one message such as "101".
                            var message = reader.ReadToEnd();
                            lock (received)
                            {
                                received.Add(message);
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
            try
            {
                // The connection string names an address with a 2 s timeout, so database calls
                // fail quickly.
                File.WriteAllText(config, "<Config><ConnectionString>server=127.0.0.1;database=Pos;user id=sa;password=;Connect Timeout=2</ConnectionString><ServerPort>"
                    + ((IPEndPoint)listener.LocalEndpoint).Port + "</ServerPort><ShopId>1</ShopId></Config>");
                // The forms read and write relative paths such as Status.dat, which now resolve
                // inside the temp folder.
                Environment.CurrentDirectory = folder;
                RunSta(() => body(received));
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
                SaveErrorLog.LogPath = oldLogPath;
                hostFolders.Where(Directory.Exists).ToList().ForEach(f => Directory.Delete(f, true));
                listener.Stop();
                if (oldConfig == null)
                {
                    File.Delete(config);
                }
                else
                {
                    File.WriteAllText(config, oldConfig);
                }
                Directory.Delete(folder, true);
            }
        }

        private static void RunSta(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // Windows Forms windows and their message loop run on a single-threaded apartment
            // thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // Rethrows on the test thread with the original exception kept as the inner
                // exception.
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Pumps the window thread's messages until the condition holds, at most 10 s.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            // Ten-second deadline, checking after each message pump with 50 ms pauses.
            var end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// The day report reads its staff names from the day list; with no list (here no
        /// database) it is empty, as the report window expects, not a crash.
        /// </summary>
        [Fact]
        public void DayReportWithoutDayListIsEmpty()
        {
            // GetReport(1, 0) must return null rather than throw when there is no day list.
            InInstallFolder(received => Assert.Null(EposServer.Biz.BusinessBiz.GetReport(1, 0)));
        }

        [Fact]
        public void ServiceFormShowsSyncResultsOnItsWindowThread()
        {
            InInstallFolder(received =>
            {
                var form = new ServiceForm();
                // Reading Handle creates the window handle, so calls raised from the worker can be
                // marshalled to this thread.
                var handle = form.Handle;
                var down = form.Controls["btnDataSyncDown"];
                down.Enabled = false;
                var threads = new List<int>();
                // Records the thread of every enable change made by the sync result.
                down.EnabledChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
                try
                {
                    // Sync jobs raise their result on a worker thread.
                    var worker = new Thread(() => ClientBiz.SendFinSync(1, 0, false));
                    worker.Start();
                    Assert.True(WaitFor(() => !worker.IsAlive));
                    // Exactly one change, and it must run on the test's window thread, not the
                    // worker.
                    Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, threads);
                    Assert.Equal("Down", ((ListView)form.Controls["listView1"]).Items[0].Text);
                }
                finally
                {
                    // FinSyncEvent is static. Removing the form's handler, bound by name to its
                    // private method, keeps later raises from reaching a disposed form.
                    ClientBiz.FinSyncEvent -= (FinSyncEventHandler)Delegate.CreateDelegate(typeof(FinSyncEventHandler), form, "ClientBizFinSyncEvent");
                    form.Dispose();
                }
            });
        }

        [Fact]
        public void KeyboardKeysReturnToTheirPlacesWhenResizedBack()
        {
            RunSta(() =>
            {
                var keyboard = new SoftKeyBoard();
                var key = keyboard.Controls["Delete_button"];
                // Key bounds scale with height. At 156 the Delete key is at (520, 38), size 52 by
                // 38. At 195, a ratio of 1.25, it becomes (650, 48), size 65 by 48, with 38 × 1.25
                // = 47.5 shown as 48.
                keyboard.Height = 156;
                Assert.Equal(new Rectangle(520, 38, 52, 38), key.Bounds);
                keyboard.Height = 195;
                Assert.Equal(new Rectangle(650, 48, 65, 48), key.Bounds);
                keyboard.Dispose();
            });
        }
    }
}
