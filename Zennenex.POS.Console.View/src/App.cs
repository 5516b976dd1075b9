using System;
using System.Windows;
using Zennenex.POS.BusinessLogic.RabbitMQListener;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The sales console's start: binds Zennenex.POS's modules and loads the settings (App.config:
    /// LORVIROBankConnectionString), binds Zennenex.POS's NewBusiness services (unit of work, invoices, sign-in),
    /// signs the cashier in, then shows ConsoleWindow over ConsoleWindowVm in the console mode the
    /// settings hold (ServiceKind), with every dialog view model registered to DialogWindow (and, for the
    /// pages' multi-view dialogs, DialogWindow to edit, ReadOnlyDialogWindow to read), and starts the
    /// console's watches and its RabbitMQ consumer.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            Zennenex.POS.BusinessLogic.Console.ModuleInitializer.Initializer();
            new Zennenex.POS.NewBusiness.ServiceInitializer().Initialize();
            // The sign-in window closes before the console's opens: the application waits for Run's window.
            var app = new App { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            app.Resources.MergedDictionaries.Add(new ResourceDictionary
                { Source = new Uri("pack://application:,,,/Zennenex.POS.Console.View;component/Views/Templates.xaml") });
            if (new SignInWindow().ShowDialog() != true)
            {
                return;
            }

            var window = new ConsoleWindow();
            var dialogService = new DialogService(window);
            DialogRegistrations.Register<DialogWindow>(dialogService);
            var multiViewService = new DialogMultiViewService(window);
            DialogRegistrations.Register<DialogWindow, ReadOnlyDialogWindow>(multiViewService);
            window.DialogMultiViewService = multiViewService;
            var console = new ConsoleWindowVm(CurrentSettings.ServiceKind, dialogService);
            console.Initialize();
            ConsoleMessageReceiver.Instance.Init();
            window.DataContext = console;
            // The sign-in window, created first, was the main window until now.
            app.MainWindow = window;
            app.ShutdownMode = ShutdownMode.OnMainWindowClose;
            app.Run(window);
        }
    }
}
