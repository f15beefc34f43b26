/*
 * Keeps a timestamp file, EposServiceState.dat in the application folder: one method overwrites it
 * with the current local time, and the property reads that time back. The writer locks the
 * instance and retries while the file is busy, and the reader never throws.
 */
using System;
using System.IO;
using System.Threading;

namespace EposServiceRestart
{
    public class ChangeServerState
    {
        public void ChangeEposServiceState(int retry = 0)
        {
            lock (this)
            {
                try
                {
                    // FileMode.Create truncates the file, so it holds only the latest time;
                    // FileShare.Read lets a reader open it during the write.
                    using (FileStream stream = new FileStream(_eposServiceStateFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            // Written in the current culture's default format, which
                            // DateTime.TryParse in the getter reads back under the same culture.
                            writer.Write(DateTime.Now.ToString());
                            writer.Close();
                            stream.Close();
                        }
                    }
                }
                catch
                {
                    //如文件已被占用 则延迟100毫秒处理  保证有效
                    if (retry >= 50) return;
                    Thread.Sleep(100);
                    // Retries every 100 ms, 50 times (about 5 s), then gives up; the lock is
                    // reentrant, so the recursive call does not block itself.
                    ChangeEposServiceState(retry + 1);
                }
            }
        }

        private string _eposServiceStateFilePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EposServiceState.dat");
        public DateTime EposServiceState
        {
            get
            {
                DateTime time;
                try
                {
                    using (StreamReader reader = new StreamReader(_eposServiceStateFilePath))
                    {
                        // If the line does not parse, time is left as DateTime.MinValue, so any
                        // caller comparing it with now sees a very old stamp.
                        DateTime.TryParse(reader.ReadLine(), out time);
                        reader.Close();
                    }
                }
                catch
                {
                    // A missing or locked file yields a time one hour in the past, which counts as
                    // stale for a caller that checks against a short limit.
                    return DateTime.Now.AddHours(-1);
                }
                return time;
            }
        }
    }
}
