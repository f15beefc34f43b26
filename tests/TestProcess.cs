using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    /// <summary>Runs a program of the install folder under Mono, as the README starts it, and waits on its files.</summary>
    internal static class TestProcess
    {
        public static string NewInstallFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "backend-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Sends one message to the command port; a listener opens its port on its own thread, so the
        /// first connection may come early and is retried.</summary>
        public static void Send(int port, string msg)
        {
            for (var i = 0; ; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port))
                    {
                        var bytes = Encoding.UTF8.GetBytes(msg);
                        client.GetStream().Write(bytes, 0, bytes.Length);
                        return;
                    }
                }
                catch (SocketException)
                {
                    if (i == 50) throw;
                    Thread.Sleep(100);
                }
            }
        }

        public static Process StartMono(string folder, string arguments)
        {
            var info = new ProcessStartInfo("mono", arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_MANAGED_WATCHER"] = "1";
            return Process.Start(info);
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(200);
            }
            return condition();
        }

        /// <summary>Runs the action on a background thread and tells whether it ended in time.</summary>
        public static bool ReturnsWithin(int seconds, Action action)
        {
            var thread = new Thread(() => action()) { IsBackground = true };
            thread.Start();
            return thread.Join(seconds * 1000);
        }

        public static string ReadText(string path)
        {
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd().Trim();
                }
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
