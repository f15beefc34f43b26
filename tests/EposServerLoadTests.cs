using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Tests
{
    public class EposServerLoadTests
    {
        private static string NewInstall(params string[] tempFiles)
        {
            var folder = TestProcess.NewInstallFolder();
            File.Copy(typeof(EposServerLoad.UpdateStatus).Assembly.Location, Path.Combine(folder, "EposServerLoad.exe"));
            // A placeholder EposServer.exe that leaves a mark, one line a start, when it is started.
            var server = Path.Combine(folder, "EposServer.exe");
            File.WriteAllText(server, "#!/bin/sh\necho started >> started.marker\n");
            System.Diagnostics.Process.Start("chmod", "+x " + server).WaitForExit();
            Directory.CreateDirectory(Path.Combine(folder, "Temp"));
            foreach (var name in tempFiles)
                File.WriteAllText(Path.Combine(folder, "Temp", name), "new " + name);
            return folder;
        }

        [Fact]
        public void UpdateHandshakeCopiesTempAndStartsServer()
        {
            var folder = NewInstall("a.dll", "b.txt");
            var status = Path.Combine(folder, "Status.dat");
            var update = Path.Combine(folder, "update.dat");
            using (var process = TestProcess.StartMono(folder, "EposServerLoad.exe -s"))
            {
                try
                {
                    Assert.True(TestProcess.WaitFor(() => TestProcess.ReadText(update) == "1", 30));
                    Assert.Equal("8", TestProcess.ReadText(status));

                    // Mono's managed watcher compares modification times, so each answer comes a second later.
                    System.Threading.Thread.Sleep(1500);
                    File.WriteAllText(update, "2");
                    Assert.True(TestProcess.WaitFor(() => TestProcess.ReadText(update) == "3", 60));
                    Assert.Equal("new a.dll", File.ReadAllText(Path.Combine(folder, "a.dll")));
                    Assert.Equal("new b.txt", File.ReadAllText(Path.Combine(folder, "b.txt")));
                    Assert.Empty(Directory.GetFiles(Path.Combine(folder, "Temp")));
                    Assert.False(File.Exists(Path.Combine(folder, "started.marker")));

                    System.Threading.Thread.Sleep(1500);
                    File.WriteAllText(update, "4");
                    Assert.True(process.WaitForExit(30000));
                    Assert.True(File.Exists(Path.Combine(folder, "started.marker")));
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        [Fact]
        public void FailedCopyStaysInTempAndRepeatedStatusStartsServerOnce()
        {
            var folder = NewInstall("a.dll", "b.txt");
            var update = Path.Combine(folder, "update.dat");
            // The installed b.txt can't be overwritten (here a link into a missing folder), as when
            // the killed server still holds it.
            System.Diagnostics.Process.Start("ln", "-s missing/b.txt " + Path.Combine(folder, "b.txt")).WaitForExit();
            using (var process = TestProcess.StartMono(folder, "EposServerLoad.exe -s"))
            {
                try
                {
                    Assert.True(TestProcess.WaitFor(() => TestProcess.ReadText(update) == "1", 30));
                    System.Threading.Thread.Sleep(1500);
                    File.WriteAllText(update, "2");
                    Assert.True(TestProcess.WaitFor(() => TestProcess.ReadText(update) == "3", 60));
                    Assert.Equal("new a.dll", File.ReadAllText(Path.Combine(folder, "a.dll")));
                    Assert.Equal("new b.txt", File.ReadAllText(Path.Combine(folder, "Temp", "b.txt")));

                    // 4 comes twice, both while the server is starting.
                    System.Threading.Thread.Sleep(1500);
                    File.WriteAllText(update, "4");
                    System.Threading.Thread.Sleep(1500);
                    File.WriteAllText(update, "4");
                    Assert.True(process.WaitForExit(30000));
                    System.Threading.Thread.Sleep(2000);
                    Assert.Single(File.ReadAllLines(Path.Combine(folder, "started.marker")));
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        [Fact]
        public void StatusWriteGivesUpWhenUpdateDatStaysUnwritable()
        {
            var form = FormatterServices.GetUninitializedObject(typeof(EposServerLoad.UpdateForm));
            System.GC.SuppressFinalize(form);
            // A folder in place of update.dat: no write can open it.
            typeof(EposServerLoad.UpdateForm).GetField("_updateStatuFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, TestProcess.NewInstallFolder());
            Assert.True(TestProcess.ReturnsWithin(15, () => EposServiceRestartTests.Call(form, "ChangeUpdateStatus", 1)));
        }

        [Fact]
        public void EmptyTempStartsServerAndExits()
        {
            var folder = NewInstall();
            using (var process = TestProcess.StartMono(folder, "EposServerLoad.exe -s"))
            {
                try
                {
                    Assert.True(process.WaitForExit(30000));
                    Assert.True(TestProcess.WaitFor(() => File.Exists(Path.Combine(folder, "started.marker")), 10));
                    Assert.False(File.Exists(Path.Combine(folder, "update.dat")));
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                }
            }
        }
    }
}
