using System;
using System.Windows.Forms;

namespace EposServer
{
    internal static class Program
    {
        /// <summary>
        /// The working folder becomes the install folder first, because NewServiceForm opens
        /// Status.dat and LogStatus.dat by relative path while EposService writes them there.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Environment.CurrentDirectory = Application.StartupPath;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new NewServiceForm());
        }
    }
}
