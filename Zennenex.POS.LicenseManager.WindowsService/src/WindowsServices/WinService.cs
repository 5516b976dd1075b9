/*
 * Hosts the license server as a Windows service. OnStart starts the license controller service and
 * launches LockController on a separate STA thread, so OnStart returns without waiting for the
 * lock to be found. OnStop asks the lock loop to end.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using Zennenex.Utility;
using Zennenex.Utility.Extenstion;
using Zennenex.LicenseManager.Server.Business;

namespace Zennenex.POS.LicenseManager.WindowsService.WindowsServices
{
    public class WinService : ServiceBase
    {
        public WinService()
        {
            ServiceName = "Zennenex POS License Server Service";
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                LicenseController.Instance.StartService();
                var thread = new Thread(new ThreadStart(LockController.Start));
                // LockController.Start constructs the AxTiny ActiveX control on this thread, and
                // ActiveX controls need a single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            catch (Exception exc)
            {
                logError(exc.ToString());
            }
        }

        protected override void OnStop()
        {
            // Only clears the running flag, so the check loop ends after its current step or
            // sleep, which can take up to 30 seconds.
            LockController.Stop();
            base.OnStop();
        }

        private static void logError(string message)
        {
            try
            {
                message.Log("Zennenex License Server Error", @"C:\\Zennenex License Server Error.txt");
            }
            catch { }
        }
    }
}
