/*
 * Entry point that hands a single EposServiceRestart instance to the Service Control Manager
 * through ServiceBase.Run.
 */
using System.ServiceProcess;

namespace EposServiceRestart
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new EposServiceRestart() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
