/*
 * Runs a background thread that accepts TCP connections on the configured server port. For each
 * connection it reads one receive of up to 1024 bytes as UTF-8 text and routes it by length and
 * '|' fields: 3-character text goes to ClientBiz.GetMessage, 5–6 character "posid|status" pairs go
 * to ClientBiz.SetPosStatu, and seven-field records become an StMessage for
 * MessageBiz.SendMessage. Start sets ListenerRun and launches the thread; Stop clears it and stops
 * the listener. Each connection carries exactly one message and is closed afterwards, and
 * per-connection exceptions are logged without ending the loop.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EposServer.Common;

namespace EposServer.Biz
{
    public struct EposKey
    {
        public string Key { get; set; }

        public DateTime DTime { get; set; }
    }

    public static class Listener
    {
        private static Thread _th;
        private static TcpListener _tcpl;

        public static void Start()
        {
            // The flag is set before the thread starts so the first check in Listen's loop sees it
            // true.
            ListenerRun = true;
            _th=new Thread(Listen);
            _th.Start();
        }

        public static void Stop()
        {
            // Clearing the flag alone does not wake a thread blocked in AcceptSocket; stopping the
            // listener below makes that call throw, the inner catch logs it, and the loop then
            // exits on the false flag.
            ListenerRun = false;
            if (_tcpl != null)
            {
                _tcpl.Stop();
                _th.Abort();
            }
        }

        /// <summary>
        /// Shared between the caller of Start/Stop and the listener thread, which reads it on every
        /// pass.
        /// </summary>
        public static bool ListenerRun;

        /// <summary>
        /// 监听网络线程
        /// </summary>
        private static void Listen()
        {
            _tcpl = new TcpListener(Common.Common.GetServerPort);
            try
            {
                _tcpl.Start();
                while (ListenerRun)
                {
                    Socket s = null;
                    try
                    {
                        //侦听request请求
                        s = _tcpl.AcceptSocket();
                        string msg = "";
                        byte[] b = new byte[1024];
                        // Only this single Receive is read, so at most 1024 bytes of whatever has
                        // arrived by then form the message.
                        int r = s.Receive(b, b.Length, SocketFlags.None);
                        if (r > 0)
                        {
                            msg += Encoding.UTF8.GetString(b, 0, r);
                        }

                        #region
                        // Empty or one-character input is dropped; continue still runs the finally
                        // block, so the socket is closed.
                        if (msg.Length == 1 || msg.Length == 0) continue;
                        if (msg.Length == 3)
                        {
                            //消息通知
                            ClientBiz.GetMessage(msg);
                            continue;
                        }
                        // For example "123|4" is 5 characters and splits into posid 123 and status
                        // 4; pairs that fail to split into exactly two numeric parts are ignored.
                        if (msg.Length == 5 || msg.Length == 6)
                        {
                            string[] str = msg.Split('|');
                            if (str.Length != 2) continue;
                            int posid;
                            short status;
                            if (int.TryParse(str[0], out posid) && short.TryParse(str[1], out status))
                            {
                                ClientBiz.SetPosStatu(posid, status);
                            }
                            continue;
                        }
                        string[] arr = msg.Split('|');
                        // Field order is Email, EmailText, MessagText, OrderId, Phone, PlanId,
                        // StaffId; any other count is ignored.
                        if (arr.Length != 7) continue;
                        // Convert.ToInt32 throws on non-numeric order, plan or staff fields; the
                        // catch below logs it and the loop moves on.
                        var stm = new StMessage
                        {
                            Email = arr[0],
                            EmailText = arr[1],
                            MessagText = arr[2],
                            OrderId = Convert.ToInt32(arr[3]),
                            Phone = arr[4],
                            PlanId = Convert.ToInt32(arr[5]),
                            StaffId = Convert.ToInt32(arr[6])
                        };
                        MessageBiz.SendMessage(stm);
                        #endregion
                    }
                    catch (Exception err)
                    {
                        Common.Common.SaveLogicText(Common.Common.LogType.ExceptionErrorLog, err.ToString(), true, false);
                    }
                    finally
                    {
                        if (s != null) s.Close();
                    }
                }
            }
            catch (SocketException err)
            {
                // Reached when the listener itself fails, for example if Start cannot bind the
                // port; the thread then ends.
                Common.Common.SaveLogicText(Common.Common.LogType.ExceptionErrorLog, err.ToString(), true, false);
            }
        }
    }
}
