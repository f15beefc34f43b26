/*
 * Each test starts the shared Listener on a free port written into the "ServerPort" server config
 * and sends it short TCP messages. Results are observed through ClientBiz.FinSyncEvent and the
 * day's error log. Listener, the config and the event are static state shared across tests, so
 * each test saves the old port first. Its finally block then unhooks handlers, stops the listener
 * and restores the port, even when an assertion fails.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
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
            // Only the type argument is kept; the BlockingCollection lets the test thread wait for
            // events raised on the listener's side.
            FinSyncEventHandler handler = (type, result, isAuto) => types.Add(type);
            ClientBiz.FinSyncEvent += handler;
            try
            {
                Common.SetServerConfig("ServerPort", port.ToString());
                Listener.Start();

                TestProcess.Send(port, "101");
                // "101" must raise type 7, and "105" type 6.
                Assert.Equal(7, Next(types));
                TestProcess.Send(port, "105");
                Assert.Equal(6, Next(types));

                // Handled one connection at a time, so the next event comes from the last message.
                TestProcess.Send(port, "t");
                TestProcess.Send(port, "10");
                TestProcess.Send(port, "1011");
                TestProcess.Send(port, "105");
                Assert.Equal(6, Next(types));
                // Zero left after taking one event shows that "t", "10" and "1011" raised nothing.
                Assert.Equal(0, types.Count);
            }
            finally
            {
                ClientBiz.FinSyncEvent -= handler;
                Listener.Stop();
                Common.SetServerConfig("ServerPort", oldPort);
            }
        }

        [Fact]
        public void Listener_ClosesEachConnectionAndLogsAPortInUse()
        {
            var port = TestProcess.FreePort();
            var oldPort = Common.GetServerConfig("ServerPort");
            SaveErrorLog.SetFilePath(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
            var log = Path.Combine(SaveErrorLog.LogPath, DateTime.Now.ToString("yyyy-MM-dd") + "_Logic3.log");
            // Counts "TcpListener.Start" entries in the log; a null read is treated as empty text,
            // so a missing file counts as zero.
            Func<int> startFailures = () => Regex.Matches(TestProcess.ReadText(log) ?? "", "TcpListener.Start").Count;
            // Started only later, this listener holds a port the Listener must then fail to bind.
            var taken = new TcpListener(IPAddress.Any, TestProcess.FreePort());
            try
            {
                Common.SetServerConfig("ServerPort", port.ToString());
                Listener.Start();
                TestProcess.Send(port, "1");
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    client.GetStream().Write(Encoding.UTF8.GetBytes("105"), 0, 3);
                    client.ReceiveTimeout = 10000;
                    // A read of 0 bytes means the server closed the connection after the message;
                    // the timeout bounds the wait.
                    Assert.Equal(0, client.GetStream().Read(new byte[1], 0, 1));
                }
                Listener.Stop();

                taken.Start();
                // A baseline count keeps earlier entries in the same day's log from passing the
                // check.
                var before = startFailures();
                Common.SetServerConfig("ServerPort", ((IPEndPoint)taken.LocalEndpoint).Port.ToString());
                Listener.Start();
                Assert.True(TestProcess.WaitFor(() => startFailures() > before, 10));
            }
            finally
            {
                taken.Stop();
                Listener.Stop();
                Common.SetServerConfig("ServerPort", oldPort);
            }
        }

        private static int Next(BlockingCollection<int> types)
        {
            int type;
            // The 10000 ms timeout fails the test instead of hanging when no event arrives.
            Assert.True(types.TryTake(out type, 10000));
            return type;
        }
    }
}
