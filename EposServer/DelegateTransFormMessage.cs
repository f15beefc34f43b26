namespace EposServer
{
    /// <summary>
    ///     Passes the on-screen keyboard's text to the one bound text box
    /// </summary>
    internal static class DelegateTransFormMessage
    {
        private static FormDelegate _sendDelegate;

        internal static void AddSendDelegate(FormDelegate sendDelegate)
        {
            _sendDelegate += sendDelegate;
        }

        internal static void DelSendDelegate()
        {
            _sendDelegate = null;
        }

        /// <summary>
        ///     Runs the bound handler on the calling thread, if any
        /// </summary>
        internal static void SendMessage()
        {
            var sendDelegate = _sendDelegate;
            if (sendDelegate != null)
            {
                sendDelegate();
            }
        }
    }
}
