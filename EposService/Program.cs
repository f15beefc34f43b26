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
            var clientApps = new ServiceBase[] { new EposService() };
            ServiceBase.Run(clientApps);
        }
    }
}
