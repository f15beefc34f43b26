using System.ServiceProcess;

namespace EposService
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            var servicesToRun = new ServiceBase[] { new EposService() };
            ServiceBase.Run(servicesToRun);
        }
    }
}
