using System;
using System.Windows.Threading;

namespace Zennenex.POS.Console.ViewModel.Tools
{
    /// <summary>
    /// The console's clock: its timer ticks once a minute, and the saloon, delivery and online
    /// pages refresh their elapsed times on each tick.
    /// </summary>
    public class SleepTrackerViewModel
    {
        public DispatcherTimer dispatcherTimer;

        public SleepTrackerViewModel()
        {
            dispatcherTimer = new DispatcherTimer { Interval = TimeSpan.FromMinutes(1) };
            dispatcherTimer.Start();
        }

        public void StopTimer()
        {
            dispatcherTimer.Stop();
        }
    }
}
