/*
 * Starts the license manager as a Windows Forms app: runs the module setup, initializes the
 * license controller with the loopback address, then resolves the activation code form from the
 * container and runs it.
 */
using System;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LicenseManager.Client.Business;
using Zennenex.POS.LicenseManager.UserInterface.Forms;

namespace Zennenex.POS.LicenseManager.UserInterface
{
    class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // This must be called before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            ModuleInitializer.Initialize();
            LicenseController.Instance.Initialize("127.0.0.1");
            frmActivationCode form = Controller.GetService<frmActivationCode>();
            Application.Run(form);
        }
    }
}
