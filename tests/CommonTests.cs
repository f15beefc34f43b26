using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using EposServer.Biz;
using EposServer.Common;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        private static readonly string BasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        [Fact]
        public void CheckKey_IsKeyErrorWithoutAKeyAndForAFileThatDoesNotDecrypt()
        {
            var keyPath = Path.Combine(BasePath, "key.key");
            Assert.False(File.Exists(keyPath));
            string shopPwd;
            int time;
            Assert.Equal(4, Common.CheckKey(out shopPwd, out time));
            Assert.Equal("", shopPwd);
            try
            {
                File.WriteAllText(keyPath, "bm90IGEga2V5IGF0IGFsbA==");
                Assert.Equal(4, Common.CheckKey(out shopPwd, out time));
                Assert.Equal("", shopPwd);
            }
            finally
            {
                File.Delete(keyPath);
            }
        }

        [Fact]
        public void LoadConfig_ReportsAnUnreadableConfigAndAnUnreachableDatabase()
        {
            var configPath = Path.Combine(BasePath, "Config.xml");
            var config = File.ReadAllText(configPath);
            try
            {
                File.WriteAllText(configPath, "not a config");
                Assert.Equal(0, Common.LoadConfig());

                File.WriteAllText(configPath, config);
                Common.SetServerConfig("ConnectionString", "server=127.0.0.1,1;database=Pos;user id=sa;password=;Connect Timeout=2");
                Common.SetServerConfig("WebServiceUrl", "http://127.0.0.1:1/EposWeb/AlertWebService.asmx");
                Assert.Equal(1, Common.LoadConfig());
                Assert.Equal("http://127.0.0.1:1/EposWeb/AlertWebService.asmx", ServerBiz.Aws.Url);
            }
            finally
            {
                File.WriteAllText(configPath, config);
            }
        }

        [Fact]
        public void TimeOutBiz_WaitRunsTheTimeoutActionOnlyWhenTheTaskOverruns()
        {
            var timedOut = false;
            var release = new ManualResetEvent(false);
            Assert.False(new TimeOutBiz(d => release.WaitOne(), d => timedOut = true).Wait(200));
            Assert.True(timedOut);
            release.Set();

            timedOut = false;
            Assert.True(new TimeOutBiz(d => { }, d => timedOut = true).Wait(5000));
            Assert.False(timedOut);
        }

        [Fact]
        public void StateFilesThatCannotBeWrittenAreGivenUpOn()
        {
            // A folder in place of each file: every write fails.
            var state = Path.Combine(BasePath, "EposServiceState.dat");
            var update = Path.Combine(BasePath, "update.dat");
            var url = ServerBiz.Aws.Url;
            File.Delete(state);
            File.Delete(update);
            Directory.CreateDirectory(state);
            Directory.CreateDirectory(update);
            try
            {
                Assert.True(TestProcess.ReturnsWithin(15, () => new ChangeServerState().ChangeEposServiceState()));
                // The 11th failed web order call writes the restart status to update.dat.
                ServerBiz.Aws.Url = "http://127.0.0.1:" + TestProcess.FreePort() + "/EposWeb/AlertWebService.asmx";
                Common.WebServiceErrorCount = 10;
                Assert.True(TestProcess.ReturnsWithin(15, () => ServerBiz.GetWebOrder(1, 3, "pw", "uc")));
            }
            finally
            {
                ServerBiz.Aws.Url = url;
                Directory.Delete(state);
                Directory.Delete(update);
            }
        }

        [Fact]
        public void SaveLog_WritesTheDailyLogRecordItsReaderExpects()
        {
            SaveErrorLog.SetFilePath(BasePath);
            Common.SaveLog("Down" + Environment.NewLine + "Success", SaveErrorLog.TodayLogPath);

            var bytes = File.ReadAllBytes(SaveErrorLog.TodayLogPath);
            Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { bytes[0], bytes[1] });
            // NewServiceForm.ReadLogData: CRLF lines, empty ones dropped, three per record.
            var lines = Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            DateTime time;
            Assert.True(DateTime.TryParseExact(lines[lines.Length - 3], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time));
            Assert.Equal("Down", lines[lines.Length - 2]);
            Assert.Equal("Success", lines[lines.Length - 1]);
        }
    }
}
