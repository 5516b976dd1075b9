/*
 * Registers the program as a Windows service installed by the standard installer tool. The
 * constructor adds a process installer running as LocalSystem and a service installer named
 * "Zennenex CallerId Service" with automatic start. SetRecoveryOptions shells out to sc to restart
 * the service 20000 ms after a failure, with the failure count reset set to 0. It reports a
 * non-zero exit code through Logger.
 */
using System.Diagnostics;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Zennenex.CallerId.Service
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;
        private ServiceInstaller service;

        /// <summary>
        /// The ServiceName here must match the name used by the service class and by
        /// SetRecoveryOptions.
        /// </summary>
        public ProjectInstaller()
        {
            process = new ServiceProcessInstaller();
            process.Account = ServiceAccount.LocalSystem;
            service = new ServiceInstaller();
            service.ServiceName = "Zennenex CallerId Service";

            service.StartType = ServiceStartMode.Automatic;
            
            Installers.Add(process);
            Installers.Add(service);
        }

        private static void SetRecoveryOptions()
        {
            int exitCode;
            using (var process = new Process())
            {
                var startInfo = process.StartInfo;
                startInfo.FileName = "sc";
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.Arguments = string.Format("failure \"{0}\" reset= 0 actions= restart/20000", "Zennenex CallerId Service");


                process.Start();
                process.WaitForExit();

                exitCode = process.ExitCode;
            }

            if (exitCode != 0)
                Logger.UnhandledException(new System.UnhandledExceptionEventArgs("could not set disaster recovery strategy for Zennenex CallerId Service. please set it manually", false));
        }

        private void InitializeComponent()
        {
            serviceProcessInstaller1 = new ServiceProcessInstaller();
            serviceInstaller1 = new ServiceInstaller();
            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            serviceInstaller1.DelayedAutoStart = true;
            serviceInstaller1.Description = "Zennenex CallerId Service";
            serviceInstaller1.DisplayName = "Zennenex CallerId Service";
            serviceInstaller1.ServiceName = "Zennenex CallerId Service";
            serviceInstaller1.StartType = ServiceStartMode.Automatic;
            Installers.AddRange(new Installer[] { serviceProcessInstaller1, serviceInstaller1 });
        }
    }
}
