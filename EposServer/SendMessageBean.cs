/*
 * Holds the text and caret index that a soft keyboard produces and pushes them into the active
 * TextBox. ChangeDl points _tx at a new box and registers GetMessage with
 * DelegateTransFormMessage, and GetMessage copies _msg and _msgIndex into that box.
 */
using System.Windows.Forms;

namespace EposServer
{
    public static class SendMessageBean
    {
        public static bool UseSoftKey { get; set; }

        /// <summary>
        /// Ignored while UseSoftKey is true, unlike SetMessage, which always writes both values.
        /// </summary>
        public static void SetTranMsg(string message)
        {
            if (!UseSoftKey)
            {
                _msg = message;
            }
        }

        public static string TranMsg
        {
            get { return _msg; }
        }

        /// <summary>
        /// 当前光标位置
        /// </summary>
        /// <param name="index"></param>
        public static void SetMsgIndex(int index)
        {
            if (!UseSoftKey)
            {
                _msgIndex = index;
            }
        }

        public static int TranIndex
        {
            get { return _msgIndex; }
        }

        public static void SetMessage(string message, int index)
        {
            _msg = message;
            _msgIndex = index;
        }

        private static string _msg = "";
        private static int _msgIndex;

        internal static TextBox Tx
        {
            get { return _tx; }
            set { _tx = value; }
        }

        private static TextBox _tx = new TextBox();

        /// <summary>
        /// 切换软键盘接受信息的TextBox变量
        /// </summary>
        /// <param name="textBox"></param>
        internal static void ChangeDl(TextBox textBox)
        {
            _tx = textBox;
            DelegateTransFormMessage.DelSendDelegate();
            DelegateTransFormMessage.AddSendDelegate(new FormDelegate(GetMessage));
            textBox.Focus();
        }

        /// <summary>
        /// Setting SelectionStart throws if TranIndex is negative; a null _tx is skipped instead.
        /// </summary>
        private static void GetMessage()
        {
            if (_tx == null)
            {
                return;
            }
            _tx.Text = TranMsg;
            _tx.SelectionStart = TranIndex;
            _tx.Focus();
        }
    }
}
