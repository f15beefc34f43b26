using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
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
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var oldPort = Common.GetServerConfig("ServerPort");
            var types = new BlockingCollection<int>();
            FinSyncEventHandler handler = (type, result, isAuto) => types.Add(type);
            ClientBiz.FinSyncEvent += handler;
            try
            {
                Common.SetServerConfig("ServerPort", port.ToString());
                Listener.Start();

                Send(port, "101");
                Assert.Equal(7, Next(types));
                Send(port, "105");
                Assert.Equal(6, Next(types));

                // Handled one connection at a time, so the next event comes from the last message.
                Send(port, "t");
                Send(port, "10");
                Send(port, "1011");
                Send(port, "105");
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

        // The listener opens its port on its own thread, so the first connection may come early.
        private static void Send(int port, string msg)
        {
            for (var i = 0; ; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port))
                    {
                        var b = Encoding.UTF8.GetBytes(msg);
                        client.GetStream().Write(b, 0, b.Length);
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

        private static int Next(BlockingCollection<int> types)
        {
            int type;
            Assert.True(types.TryTake(out type, 10000));
            return type;
        }
    }
}
