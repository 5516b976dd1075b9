/*
 * Serves as the entry point for the Windows service: it sets up configuration and logging, then
 * hands the ZennenexCustomerClub service to the service control manager.
 */
using Zennenex.Utility;
using System;
using System.Reflection;
using System.ServiceProcess;

namespace Zennenex.CustomerClub.WinService
{
    static class Program
    {
        /// <summary>
        /// Programın مسیر اصلی.
        /// </summary>
        static void Main()
        {
            // The handler is subscribed first so that failures during configuration and logger
            // setup are also logged.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;

            // Runs before the service object is created, so its settings are in place before the
            // work loop starts.
            ConfigFileUtility.SetConfigFileUtility(Assembly.GetExecutingAssembly().Location, ApplicationType.CustomerClub);
            Utility.LogManager.Logger.Configure();

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new ZennenexCustomerClub()
            };
            // Blocks until the service stops.
            ServiceBase.Run(ServicesToRun);
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Utility.LogManager.Logger.SaveError((Exception)e.ExceptionObject, typeof(Program), MethodBase.GetCurrentMethod());
            }
            catch (Exception ex)
            {
                Utility.LogManager.Logger.SaveError(ex, typeof(Program), MethodBase.GetCurrentMethod());
            }
        }
    }
}
