/*
 * Starts table-change listeners on a background thread, always for the facture table and for
 * online orders when online mode is enabled. Failing to start either one ends the application
 * after an error message.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using TableDependency.SqlClient;
using System.Windows.Threading;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Online;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.ConsoleWindow
{
    static class SqlDependencyInitializer
    {
        public static async void StartSqlDependencies()
        {
            // The worker returns the exception instead of throwing it, so the handling below runs
            // after the await on the calling context and receives the Exception object directly;
            // null means both listeners started.
            var t = await Task.Run(() =>
            {
                try
                {
                    //initialize table trigger
                    Invoice.StartTblDependencyFacture();
                    if (CurrentSettings.IsOnlineEnable)
                    {
                        BusinessLogic.Console.Online.Online.StartTblDependencyOnlineOrder();
                    }

                    return null;
                }
                catch (Exception e)
                {
                    return e;
                }
            });
            if (t != null)
            {
                LogManager.Logger.SaveError(t, typeof (SqlDependencyInitializer)
                    , System.Reflection.MethodBase.GetCurrentMethod());
                MessageBox.Show(
                    " SQLDependency مشکلی در راه اندازی \r\nپیش امده است. برای سینک بودن اطلاعات لطفا مشکل را بر طرف کنید.\r\n" +
                    t.Message, "خطا", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Once the modal message box is closed, Environment.Exit ends the whole process
                // with exit code 0, so no further startup code runs.
                Environment.Exit(0);
            }
        }   
    }
}
