using System;
using System.Collections.Concurrent;
using System.Threading;
using EposServer.Biz;
using EposServer.Common;
using Xunit;

namespace Tests
{
    public class ListenerTests
    {
        [Fact]
        public void Listener_RaisesUpdateAndInProgressAndIgnoresOtherLengths()
        {
            var port = TestProcess.FreePort();

            var oldPort = Common.GetServerConfig("ServerPort");
            var types = new BlockingCollection<int>();
            FinSyncEventHandler handler = (type, result, isAuto) => types.Add(type);
            ClientBiz.FinSyncEvent += handler;
            try
            {
                Common.SetServerConfig("ServerPort", port.ToString());
                Listener.Start();

                TestProcess.Send(port, "101");
                Assert.Equal(7, Next(types));
                TestProcess.Send(port, "105");
                Assert.Equal(6, Next(types));

                // Handled one connection at a time, so the next event comes from the last message.
                TestProcess.Send(port, "t");
                TestProcess.Send(port, "10");
                TestProcess.Send(port, "1011");
                TestProcess.Send(port, "105");
                Assert.Equal(6, Next(types));
                Assert.Equal(0, types.Count);
            }
            finally
            {
                ClientBiz.FinSyncEvent -= handler;
                Listener.Stop();
                Common.SetServerConfig("ServerPort", oldPort);
            }
        }

        private static int Next(BlockingCollection<int> types)
        {
            int type;
            Assert.True(types.TryTake(out type, 10000));
            return type;
        }
    }
}
