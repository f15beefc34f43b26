using System;
using System.Threading;

namespace EposServer.Biz
{
    /// <summary>
    ///     Runs a task on its own thread and waits for it a limited time
    /// </summary>
    public class TimeOutBiz
    {
        private readonly Action<Delegate> _task;
        private readonly Action<Delegate> _timeOutAction;

        public TimeOutBiz(Action<Delegate> task, Action<Delegate> timeOutAction)
        {
            _task = task;
            _timeOutAction = timeOutAction;
        }

        /// <summary>
        ///     True when the task ends without error within the time. When it overruns the timeout
        ///     action runs and the task is left to finish.
        /// </summary>
        public bool Wait(int milliseconds)
        {
            var isSucceed = false;
            var done = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                try
                {
                    _task(_task);
                    isSucceed = true;
                }
                catch (Exception ex)
                {
                    Common.Common.SaveLog("TimeOutBiz task error:" + ex, "test.log");
                }
                finally
                {
                    done.Set();
                }
            }) { IsBackground = true };
            thread.Start();
            if (done.WaitOne(milliseconds))
            {
                return isSucceed;
            }
            try
            {
                _timeOutAction(_task);
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("TimeOutBiz timeout action error:" + ex, "test.log");
            }
            return false;
        }
    }
}
