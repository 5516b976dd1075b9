/*
 * Entry point of the license server process. It points the configuration utility at this
 * executable's deployment config file and then hands control to the Windows service host, which
 * calls WinService.OnStart and OnStop.
 */
using System;
using System.Reflection;
using Zennenex.POS.LicenseManager.WindowsService.WindowsServices;
using Zennenex.Utility;
using Zennenex.LicenseManager.Server.Business;
using System.ServiceProcess;

namespace Zennenex.POS.LicenseManager.WindowsService
{
    class Program
    {
        [STAThread]
        public static void Main()
        {
            
			// Runs before the service starts, because LockController reads all of its paths and
			// keys through ConfigFileUtility.
			ConfigFileUtility.SetConfigFileUtility(Assembly.GetExecutingAssembly().Location, ApplicationType.DeploymentConfigFile);
            

            runInDeploymentMode();
        }

        private static void runInDeploymentMode()
        {
             ServiceBase.Run(new WinService());
        }

        private static void runInDebugMode()
        {
            try
            {
                LicenseController.Instance.StartService();
                LockController.Start();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }

            Console.WriteLine("The service has been hosted.");
            Console.WriteLine("Press any key to exit...");
            Console.ReadLine();
        }

    }
}
