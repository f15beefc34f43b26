using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class EposServiceRestartTests
    {
        private static readonly string Base = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        [Fact]
        public void HeartbeatReadsStaleWhenMissingLockedOrGarbled()
        {
            var state = new EposServiceRestart.ChangeServerState();
            var path = Path.Combine(Base, "EposServiceState.dat");

            File.Delete(path);
            Assert.InRange(state.EposServiceState, DateTime.Now.AddMinutes(-61), DateTime.Now.AddMinutes(-59));

            File.WriteAllText(path, "not a time");
            Assert.Equal(DateTime.MinValue, state.EposServiceState);

            state.ChangeEposServiceState();
            Assert.InRange(state.EposServiceState, DateTime.Now.AddSeconds(-2), DateTime.Now);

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
            var property = typeof(EposServiceRestart.EposServiceRestart).GetProperty("UpdateState", BindingFlags.Instance | BindingFlags.NonPublic);
            var path = Path.Combine(Base, "update.dat");

            File.Delete(path);
            Assert.Equal(0, property.GetValue(service));
            File.WriteAllText(path, "x");
            Assert.Equal(0, property.GetValue(service));
            File.WriteAllText(path, "4");
            Assert.Equal(4, property.GetValue(service));
            File.Delete(path);
        }
    }
}
