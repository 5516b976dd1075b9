/*
 * Registers the program as a Windows service that runs under the LocalSystem account; the .NET
 * installer tools find this class through RunInstaller(true).
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Zennenex.POS.LicenseManager.WindowsService.ProjectInstallers
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;
        
        public ProjectInstaller()
        {
            process = new ServiceProcessInstaller();
            process.Account = ServiceAccount.LocalSystem;
            service = new ServiceInstaller();
            // Must match the ServiceName set in WinService's constructor.
            service.ServiceName = "Zennenex POS License Server Service";
            Installers.Add(process);
            Installers.Add(service);
        }
    }
}
