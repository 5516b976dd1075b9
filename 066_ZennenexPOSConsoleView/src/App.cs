using System;
using System.Windows;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The sales console's start: binds 062's modules and loads the settings (App.config:
    /// LORVIROBankConnectionString), then shows a window over ConsoleWindowVm in the console mode the
    /// settings hold (ServiceKind).
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            Zennenex.POS.BusinessLogic.Console.ModuleInitializer.Initializer();
            var window = new Window { Title = "LORVIRO", WindowState = WindowState.Maximized };
            window.DataContext = new ConsoleWindowVm(CurrentSettings.ServiceKind, new DialogService(window));
            new App().Run(window);
        }
    }
}
