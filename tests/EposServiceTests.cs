/*
 * Runs EposService.exe as a real Mono service in a fresh install folder and checks that it writes
 * status "4" and accepts TCP connections on the configured port. The test name ties status "4" to
 * a missing key. A second test checks that the status, log-status and daily error-log writes
 * return while their file is locked. The first test copies the host's DLLs and both executables
 * and rewrites Config.xml with a free server port and a local web service URL. It then starts
 * mono-service with a lock file, polls for the results, and later stops the process found through
 * the lock file. The second test redirects private path fields and the static SaveErrorLog path
 * into a temp folder, then restores SaveErrorLog for later tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml;
using EposServer.Common;
using Xunit;

namespace Tests
{
    public class EposServiceTests
    {
        private static readonly string BasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        [Fact]
        public void EposService_WithoutAKeyWritesKeyErrorAndListensOnTheConfiguredPort()
        {
            var folder = TestProcess.NewInstallFolder();
            // Every DLL beside the test host is copied so the service can load its dependencies
            // from the new folder.
            foreach (var file in Directory.GetFiles(BasePath, "*.dll"))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            File.Copy(Path.Combine(BasePath, "EposService.exe"), Path.Combine(folder, "EposService.exe"));
            File.Copy(Path.Combine(BasePath, "EposServer.exe"), Path.Combine(folder, "EposServer.exe"));
            // A web service that takes the connection and never answers keeps the update check
            // from replacing the status before it is read.
            var webService = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system choose a free port. The listener never accepts, but
            // connections still complete into its backlog.
            webService.Start();
            var port = TestProcess.FreePort();
            var config = new XmlDocument();
            config.Load(Path.Combine(BasePath, "Config.xml"));
            // The host's Config.xml is the template; only ServerPort and WebServiceUrl change.
            config.DocumentElement["ServerPort"].InnerText = port.ToString();
            config.DocumentElement["WebServiceUrl"].InnerText = "http://127.0.0.1:" + ((IPEndPoint)webService.LocalEndpoint).Port + "/EposWeb/AlertWebService.asmx";
            config.Save(Path.Combine(folder, "Config.xml"));

            var lockFile = Path.Combine(folder, "svc.lock");
            // -l names the lock file, which the finally block reads for the service's process id.
            // -d sets the service's working folder.
            var start = new ProcessStartInfo("mono-service", "-l:" + lockFile + " -d:" + folder + " EposService.exe") { WorkingDirectory = folder, UseShellExecute = false };
            // MONO_IOMAP=all makes Mono tolerate differences in file name case and path
            // separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Waits at most 30 s for the launcher. The running service is found later through the
            // lock file.
            Process.Start(start).WaitForExit(30000);
            try
            {
                string status = null;
                var listening = false;
                // Polls up to 300 times at 100 ms, about 30 s, until Status.dat holds exactly "4"
                // and a connection succeeds.
                for (var i = 0; i < 300 && !(status == "4" && listening); i++)
                {
                    Thread.Sleep(100);
                    try
                    {
                        // An IOException here (file missing or being written) skips the connect
                        // attempt for that round. A SocketException means the port is not
                        // listening yet.
                        status = File.ReadAllText(Path.Combine(folder, "Status.dat"));
                        using (new TcpClient("127.0.0.1", port))
                        {
                            listening = true;
                        }
                    }
                    catch (IOException)
                    {
                    }
                    catch (SocketException)
                    {
                    }
                }
                Assert.Equal("4", status);
                Assert.True(listening);
            }
            finally
            {
                webService.Stop();
                if (File.Exists(lockFile))
                {
                    // The lock file holds the service's process id. kill sends a normal
                    // termination first, and Kill forces an exit if it is still running after 10
                    // s.
                    var service = Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim()));
                    Process.Start("kill", service.Id.ToString()).WaitForExit();
                    if (!service.WaitForExit(10000))
                    {
                        service.Kill();
                    }
                }
                // Runs even when an assertion fails, so each run leaves no install folder behind.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EposService_StatusAndLogWritesGiveUpWhileTheFileStaysLocked()
        {
            var folder = TestProcess.NewInstallFolder();
            // Created in-process, not as a service, so its private writers can be called directly.
            var service = new EposService.EposService();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(EposService.EposService).GetField("_statuFilePath", flags).SetValue(service, Path.Combine(folder, "Status.dat"));
            typeof(EposService.EposService).GetField("_statuLogPath", flags).SetValue(service, Path.Combine(folder, "LogStatus.dat"));
            // SaveErrorLog is static, so its path is set back to BasePath in the finally block to
            // avoid affecting other tests.
            SaveErrorLog.SetFilePath(folder);
            try
            {
                // Each entry holds the file to lock, the private method that writes it, and that
                // method's arguments.
                var calls = new[]
                {
                    Tuple.Create(Path.Combine(folder, "Status.dat"), "ChangeStatus", new object[] { 2 }),
                    Tuple.Create(Path.Combine(folder, "LogStatus.dat"), "ChangeLogStatus", new object[] { "Update", "Start" }),
                    Tuple.Create(SaveErrorLog.TodayLogPath, "SaveLog", new object[] { "Update", "Start" })
                };
                foreach (var call in calls)
                {
                    // OpenOrCreate makes the lock hold even when the file does not exist yet.
                    // FileShare.None keeps the method from opening it.
                    using (new FileStream(call.Item1, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        // OptionalParamBinding lets InvokeMember fill trailing optional
                        // parameters. The message names the method that failed to return in time.
                        Assert.True(TestProcess.ReturnsWithin(15, () => typeof(EposService.EposService).InvokeMember(call.Item2, flags | BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, service, call.Item3)), call.Item2 + " still retries");
                    }
                }
            }
            finally
            {
                SaveErrorLog.SetFilePath(BasePath);
                Directory.Delete(folder, true);
            }
        }
    }
}
