using System;
using System.Diagnostics;
using System.IO;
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
