/*
 * Starts the application by enabling visual styles and running module initialization. It then
 * resolves frmItemRequests from the DI kernel and runs it as the main window, with
 * IsRequestedFromCentralOffice set to false.
 */
using System;
using System.Windows.Forms;
using Zennenex.Utility;

namespace Zennenex.LegacyInventory.UserInterface.WinForms
{
    class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.DoEvents();

            // This registers the connection string provider and module bindings in the same kernel
            // that the form is resolved from below, so it runs first.
            ZennenexModuleInitializer.Initialize();

            Zennenex.LegacyInventory.UserInterface.WinForms.Forms.frmItemRequests form = (Zennenex.LegacyInventory.UserInterface.WinForms.Forms.frmItemRequests)Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.GetService(typeof(Zennenex.LegacyInventory.UserInterface.WinForms.Forms.frmItemRequests));
            form.IsRequestedFromCentralOffice = false;
            Application.Run(form);
        }
    }
}
