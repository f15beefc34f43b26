/*
 * Runs the updater in two steps. With no arguments, it copies its own executable to
 * NewEposServerLoad.exe, starts that copy with "-s" in the same working directory, and returns.
 * With any argument, it shows UpdateForm, which performs the update. Running from the copy leaves
 * EposServerLoad.exe unlocked by this process, so the update can overwrite it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EposServerLoad
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Every start waits 2 s before doing anything, whether it is the first run or the
            // copy.
            Thread.Sleep(2000);
            try
            {
                if (args.Length == 0)
                {
                    try
                    {
                        File.Copy("EposServerLoad.exe", "NewEposServerLoad.exe", true);
                        var p = new Process
                        {
                            StartInfo =
                            {
                                FileName = "NewEposServerLoad.exe",
                                Arguments = "-s",
                                UseShellExecute = true,
                                WorkingDirectory = Environment.CurrentDirectory
                            }
                        };
                        p.Start();
                        // No message loop is running yet, so Main just returns and the process
                        // ends once the copy has started.
                        Application.Exit();
                    }
                    catch (Exception ex)
                    {
                        Savelog("error:" + ex);
                        Application.Exit();
                    }
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new UpdateForm());
                }
            }
            catch (Exception ex)
            {
                Savelog("Main error:"+ex);
            }
        }

        /// <summary>
        /// Appends the time, the message and a blank line in UTF-16 to Debug.log beside the
        /// executable, and swallows any write failure.
        /// </summary>
        private static void Savelog(string log)
        {
            try
            {
                using (var streamwriter = new StreamWriter(Application.StartupPath + "\\Debug.log", true, System.Text.Encoding.Unicode))
                {
                    streamwriter.WriteLine(DateTime.Now);
                    streamwriter.WriteLine(log);
                    streamwriter.WriteLine();
                }
            }
            catch{}          
        }
    }
}
