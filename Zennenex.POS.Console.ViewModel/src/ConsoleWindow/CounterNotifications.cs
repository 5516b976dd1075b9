/*
 * Refreshes the console's notification badges. The debtor member count and the temporary order
 * count are fetched on a thread-pool thread. They are then written to the ConsoleWindowVm
 * singleton through the UI dispatcher, with the temporary count going to the saloon or delivery
 * counter according to the current console mode. A failure at either stage is logged and shown in
 * an error dialog, and the earlier counts stay in place.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.BusinessLogic.Console.TempOrder;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.ConsoleWindow
{
    static class CounterNotifications
    {
        /// <summary>
        /// Being async void, the method returns to its caller at the first await, and the caller is
        /// never told whether the refresh succeeded.
        /// </summary>
        public static async void GetCountNotifications(Dispatcher dispatcher)
        {
            var counterNotificationsDto = await Task.Run(() =>
            {
                try
                {
                    return new CounterNotificationsDto()
                    {
                        DebtorCount = BusinessLogic.Console.Member.Member.GetDebtorCount(),
                        CountTemporaryOrders = BusinessLogic.Console.TempOrder.TempOrder.GetCount(ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Delivery?2:0),
                    };
                }
                catch (Exception e)
                {

                    LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                        , System.Reflection.MethodBase.GetCurrentMethod());
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", e, Tools.MessageBoxButton.OK, MessageBoxImage.Error));

                    // Returning null tells the code after the await that fetching failed, so the
                    // UI update is skipped.
                    return null;
                }
            });
            if (counterNotificationsDto == null)
                return;
            try
            {
               // Invoke waits until the UI thread has run the update at Background priority, so
               // exceptions thrown inside it reach the catch below.
               dispatcher.Invoke(() =>
                {
                    ConsoleWindowVm.Instance.DebtorMembersPage.DebtorMemberCount = counterNotificationsDto.DebtorCount;
                    // Any mode other than Saloon or Delivery updates only the debtor count.
                    switch (ConsoleWindowVm.Instance.ConsoleMode)
                    {                        
                        case ConsoleMode.Saloon:
                            ConsoleWindowVm.Instance.TempOrder.CountSaloonAndFastfoodTemporaryOrders = counterNotificationsDto.CountTemporaryOrders;
                            break;
                        case ConsoleMode.Delivery:
                            ConsoleWindowVm.Instance.TempOrder.CountDeliveryTemporaryOrders = counterNotificationsDto.CountTemporaryOrders;
                            break;
                    }   
                }
                , DispatcherPriority.Background);

            }
            catch (Exception e)
            {

                LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                    , System.Reflection.MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", e, Tools.MessageBoxButton.OK, MessageBoxImage.Error));

            }
        }
        /// <summary>
        /// Carries both counts from the worker thread to the dispatcher in a single object.
        /// </summary>
        class CounterNotificationsDto
        {
            public int DebtorCount;
            public int CountTemporaryOrders;
        }
    }
}
