/*
 * Records a heartbeat time in a file in the application's base directory and reads it back.
 * ChangeEposServiceState overwrites the file with the current local time as text, holding a lock
 * on this instance and retrying on failure. The EposServiceState getter parses the file's first
 * line back into a DateTime. A reader therefore gets DateTime.MinValue when the text does not
 * parse, and a time one hour before now when the file cannot be opened.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;
using System.Windows.Forms;

namespace EposServer.Common
{
	public class ChangeServerState
    {
        /// <summary>
        /// The writer and the reader share this path.
        /// </summary>
        private string _eposServiceStateFilePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EposServiceState.dat");

        public void ChangeEposServiceState(int retry = 0)
        {
            //改变Epos状态文件
            lock(this)
            {
                try
                {
                    // FileMode.Create truncates any earlier timestamp, and FileShare.Read lets the
                    // getter open the file while it is being written.
                    using (FileStream fs = new FileStream(_eposServiceStateFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            // The time is written in the current culture's format, and the
                            // getter's TryParse also uses the current culture, so both sides must
                            // run under the same culture.
                            sw.Write(DateTime.Now.ToString());
                            sw.Close();
                            fs.Close();
                        }
                    }
                }
                catch
                {
                    // On any failure, such as the file being locked by a reader, waits 100 ms and
                    // retries while still holding the lock, for about 5 s; then gives up.
                    if (retry < 50)
                    {
                        Thread.Sleep(100);
                        ChangeEposServiceState(retry + 1);
                    }
                }
            }
        }

        public DateTime EposServiceState
        {
		    get
		    {
                //读取Epos状态文件
                try
                {
                    using (StreamReader sr = new StreamReader(_eposServiceStateFilePath))
                    {
                        DateTime status;
                        // If the parse fails, status stays DateTime.MinValue.
                        DateTime.TryParse(sr.ReadLine(), out status);
                        sr.Close();
                        return status;
                    }
                }
                catch
                {
                    // An unreadable or missing file reports a time one hour old instead of
                    // throwing.
                    return DateTime.Now.AddHours(-1);
                }
		    }
        }
    }
}
