/*
 * Tests EposServiceRestart's file-backed state: the heartbeat time in EposServiceState.dat, the
 * update status number in update.dat, the writes of both, and the update check against a folder of
 * new files. Each test reaches private members by reflection. Some tests point a private path
 * field at a folder so that no write can open it. Call invokes private methods and leaves trailing
 * optional parameters at their defaults. The tests that write files beside the test host delete
 * them at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class EposServiceRestartTests
    {
        /// <summary>
        /// The test host folder, where the tests expect the service's state files.
        /// </summary>
        private static readonly string Base = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        [Fact]
        public void HeartbeatReadsStaleWhenMissingLockedOrGarbled()
        {
            var state = new EposServiceRestart.ChangeServerState();
            var path = Path.Combine(Base, "EposServiceState.dat");

            File.Delete(path);
            // With no file, the heartbeat reads as about 60 minutes ago. The 59 to 61 minute range
            // allows for the time between the read and the bounds.
            Assert.InRange(state.EposServiceState, DateTime.Now.AddMinutes(-61), DateTime.Now.AddMinutes(-59));

            File.WriteAllText(path, "not a time");
            // Unparseable text gives DateTime.MinValue, not the 60-minute stale value that a
            // missing file gives.
            Assert.Equal(DateTime.MinValue, state.EposServiceState);

            state.ChangeEposServiceState();
            // The write stores the current time, so reading it back lands within the last 2
            // seconds.
            Assert.InRange(state.EposServiceState, DateTime.Now.AddSeconds(-2), DateTime.Now);

            // FileShare.None makes the heartbeat's own read fail, and a failed read falls back to
            // the 60-minute stale value.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.InRange(state.EposServiceState, DateTime.Now.AddMinutes(-61), DateTime.Now.AddMinutes(-59));
            }
            File.Delete(path);
        }

        [Fact]
        public void UpdateStateIsZeroWhenMissingOrNotANumber()
        {
            var service = new EposServiceRestart.EposServiceRestart();
            // UpdateState is a non-public instance property, so it is read through reflection.
            var property = typeof(EposServiceRestart.EposServiceRestart).GetProperty("UpdateState", BindingFlags.Instance | BindingFlags.NonPublic);
            var path = Path.Combine(Base, "update.dat");

            File.Delete(path);
            // Worked cases: a missing file gives 0, "x" gives 0, and "4" gives 4.
            Assert.Equal(0, property.GetValue(service));
            File.WriteAllText(path, "x");
            Assert.Equal(0, property.GetValue(service));
            File.WriteAllText(path, "4");
            Assert.Equal(4, property.GetValue(service));
            File.Delete(path);
        }

        [Fact]
        public void HeartbeatAndStatusWritesGiveUpWhenTheFileStaysUnwritable()
        {
            // A folder in place of the file: no write can open it.
            var folder = TestProcess.NewInstallFolder();
            var state = new EposServiceRestart.ChangeServerState();
            // A folder path in place of the file makes every open for writing fail. The assertion
            // requires the write to return instead of retrying without end.
            typeof(EposServiceRestart.ChangeServerState).GetField("_eposServiceStateFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(state, folder);
            Assert.True(TestProcess.ReturnsWithin(15, () => state.ChangeEposServiceState()));

            var service = new EposServiceRestart.EposServiceRestart();
            // The same check for the update status write, here given status 2.
            typeof(EposServiceRestart.EposServiceRestart).GetField("_updateStatuFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, folder);
            Assert.True(TestProcess.ReturnsWithin(15, () => Call(service, "ChangeUpdateStatus", 2)));
        }

        [Fact]
        public void UpdateCheckLeavesOtherTempFilesAndTheServiceAlone()
        {
            var temp = TestProcess.NewInstallFolder();
            File.WriteAllText(Path.Combine(temp, "a.dll"), "new a.dll");
            var service = new EposServiceRestart.EposServiceRestart();
            // Points the update source at a temp folder holding one a.dll.
            typeof(EposServiceRestart.EposServiceRestart).GetField("_updateFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, temp);

            // Mono has no service manager, so stopping the service would throw here.
            Call(service, "CheckUpdateFile");
            // The check must not delete a temp file it does not handle.
            Assert.True(File.Exists(Path.Combine(temp, "a.dll")));
        }

        /// <summary>Calls a private method, its optional parameters left at their defaults.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // One Type.Missing for each absent trailing parameter makes Invoke use that
            // parameter's default. For example, 3 parameters with 1 argument gets 2 Type.Missing.
            // Passing more arguments than parameters gives a negative count, and Repeat throws.
            var missing = Enumerable.Repeat(Type.Missing, method.GetParameters().Length - args.Length);
            return method.Invoke(target, args.Concat(missing).ToArray());
        }
    }
}
