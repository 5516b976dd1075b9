/*
 * Checks for today's reservations every 30 minutes and shows a desktop pop-up when any exist for
 * the service type of the current console mode.
 */
using System;
using System.Threading;
using System.Timers;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.BusinessLogic.Console.Reservation;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Reservation;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using Timer = System.Timers.Timer;

namespace Zennenex.POS.Console.ViewModel.ConsoleWindow
{
    class ReservationNotification
    {
        public static void Initialize()
        {
            Timer aTimer = new Timer();
            aTimer.Elapsed += OnTimedReservationEvent;
            // 1800000 ms is 30 minutes, and the first check comes one full interval after
            // Initialize, not at start-up.
            aTimer.Interval = 1800000;
            aTimer.Enabled = true;
            
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler reads the
        /// ConsoleWindowVm singleton and runs the reservation query off the UI thread.
        /// </summary>
        private static void OnTimedReservationEvent(Object source, ElapsedEventArgs e)
        {
            if (BusinessLogic.Console.Reservation.Reservation.ExistReservationToday(ConsoleWindowVm.Instance.ConsoleMode.ConvertConsoleModeToServiceType()))
            {

                Zennenex.NotifyManager.NotificationManager.IPopUpNotification popupNotification = new Zennenex.NotifyManager.NotificationManager.PopUpNotification();

                popupNotification.Show("بررسی رزرو", "زمان بررسی یک یا چند قرارداد رزرو رسیده است");

            }
        }
        static void GoToReservation(object parameter)
        {
        }
    }
}
