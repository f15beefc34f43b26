using System;
using System.IO;

namespace EposServer.Common
{
    /// <summary>
    ///     The log folder, ServerLog in the install folder, and today's event log in it
    /// </summary>
    public static class SaveErrorLog
    {
        internal static string LogPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "ServerLog");

        /// <summary>
        ///     Sets the install folder and makes its ServerLog folder
        /// </summary>
        public static void SetFilePath(string basePath)
        {
            try
            {
                LogPath = Path.Combine(basePath, "ServerLog");
                Directory.CreateDirectory(LogPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     ServerLog/yyyy-MM-dd.log: time, type and state of each job
        /// </summary>
        public static string TodayLogPath
        {
            get { return Path.Combine(LogPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log"); }
        }
    }
}
