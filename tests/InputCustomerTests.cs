using System;
using System.IO;
using System.Linq;
using System.Threading;
using InputCustomer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ImportData as ImportForm drives it. No SQL Server runs here: nothing listens on port 1 of
    /// this machine, so the EPOS target and the sources that are servers can't be reached.
    /// </summary>
    public class InputCustomerTests
    {
        private const string Unreachable = "Data Source=127.0.0.1,1;Initial Catalog=Epos;User ID=sa;Password=x;Connect Timeout=2";

        [Fact]
        public void ChecksFailOnAnUnreachableTargetAndAParadoxFolder()
        {
            File.Delete("error.log");
            ImportData.ConnString = Unreachable;
            Assert.False(ImportData.CheckConnection());
            Assert.Contains("CheckConnection", File.ReadAllText("error.log"));

            // Mono has no OleDb: the Paradox check throws before its own catch, and ImportForm
            // shows the message.
            ImportData.ResourcePath = Path.GetTempPath();
            Assert.Throws<NotImplementedException>(() => ImportData.TestConn(1));
        }

        [Fact]
        public void CaptivaAndDpImportsRunToTheTargetAndFail()
        {
            string folder = NewFolder();
            Assert.True(Import(0, folder));

            string[] lines = Enumerable.Range(0, 22).Select(i => "line" + i).ToArray();
            lines[3] = "John Smith";
            lines[4] = "12 High Street";
            lines[8] = "0123456789";
            lines[12] = "01/02/2020";
            lines[13] = "03/04/2019";
            Directory.CreateDirectory(Path.Combine(folder, "A"));
            File.WriteAllLines(Path.Combine(folder, "A", "1.txt"), lines);
            Assert.False(Import(0, folder));

            string dp = Path.Combine(folder, "dp.txt");
            File.WriteAllText(dp, "Customers\n电话0123456789 John Smith          12 High Street          London          1\n");
            Assert.False(Import(3, dp));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AThrowingLoaderIsLoggedAndReplacesAnEarlierResult()
        {
            File.Delete("error.log");
            Assert.False(Import(3, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"), true));
            Assert.Contains("FileNotFoundException", File.ReadAllText("error.log"));
        }

        [Fact]
        public void CheckMySqlDatabaseFailsAndKeepsResourcePath()
        {
            ImportData.ResourcePath = "kept";
            Assert.False(ImportData.CheckMySqlDatabase("Server=127.0.0.1;Port=1;Database=zenith;Uid=u;Pwd=p;Connection Timeout=2"));
            Assert.Equal("kept", ImportData.ResourcePath);
        }

        /// <summary>
        /// Starts the import as the form does, after a run that left Result as earlier, and waits
        /// for FinSyncEvent; returns Result.
        /// </summary>
        private static bool Import(int type, string path, bool earlier = false)
        {
            int fired = 0;
            ImportData.FinSync handler = () => Interlocked.Increment(ref fired);
            ImportData.ConnString = Unreachable;
            ImportData.ResourcePath = path;
            ImportData.Result = earlier;
            ImportData.FinSyncEvent += handler;
            try
            {
                ImportData.BeginImportData(type);
                for (int i = 0; i < 300 && fired == 0; i++)
                    Thread.Sleep(100);
                Thread.Sleep(200);
            }
            finally
            {
                ImportData.FinSyncEvent -= handler;
            }
            Assert.Equal(1, fired);
            return ImportData.Result;
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ic" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
