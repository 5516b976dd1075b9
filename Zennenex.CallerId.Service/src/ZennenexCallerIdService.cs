/*
 * Hosts the caller-ID device listener either as a Windows service or as a console program. Main
 * decides the mode. OnStart registers logging and starts a keep-alive thread, which waits about 10
 * s and then retries creating the listener until it succeeds. After success, a monitor thread runs
 * the listener's periodic work every 15 s. The shared _running flag tells both threads to exit,
 * and _resetEvent serves as a hand-off so that OnStop disposes the listener only when no periodic
 * work holds it.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Service
{
    public class ZennenexCallerIdService : ServiceBase {
        /// <summary>
        /// Volatile because the keep-alive thread, the monitor thread and the stop path read and
        /// write it across threads.
        /// </summary>
        private volatile bool _running = true;
        private BaseDeviceListener _listener;
        private Thread _keepAliveThread;
        private Thread _checkForChangesThread;
        /// <summary>
        /// Starts signaled. A thread claims it with Wait followed by Reset and releases it with Set
        /// around periodic work and disposal.
        /// </summary>
        private ManualResetEventSlim _resetEvent = new ManualResetEventSlim(true);


        /// <summary>
        /// The startup delay is 10 × 1000 ms = 10 s, with a check of _running after each second.
        /// </summary>
        private const int INITIAL_DELAY_MILLISECONDS = 1000;
        private const int INITIAL_DELAY_TIMES = 10;
        private const int INITIALIZATION_RETRY_MILLISECONDS = 2500;

        /// <summary>
        /// The monitor thread waits 5 × 3000 ms = 15 s between periodic runs.
        /// </summary>
        private const int THREAD_CHANGE_MILLISECONDS = 3000;
        private const int THREAD_CHANGE_TIMES = 5;

        /// <summary>
        /// Guards OnStop against running twice, because the keep-alive thread calls Stop after its
        /// loop ends.
        /// </summary>
        private bool _stopping;
        public static bool IsDebugMode { get; private set; }
        /// <summary>
        /// Mono reports every process as not interactive, so there a console run asks for it with
        /// the argument "console".
        /// </summary>
        public static bool IsInteractive { get; internal set; }

        private static ZennenexCallerIdService _service;
        public static void Main(string[] args)
        {
            _service = new ZennenexCallerIdService();
            // The "console" argument forces interactive mode even when the user-interactive check
            // reports false.
            IsInteractive = Environment.UserInteractive || Array.IndexOf(args, "console") >= 0;
            if (IsInteractive)
            {
                _service.StartInteractive();
                Console.WriteLine("Press any key to stop program");
                Console.Read();
                _service.StopInteractive();
            }
            else
            {
                ServiceBase.Run(_service);
            }
        }

        public void StartInteractive() => OnStart(new[] { "test" });
        /// <summary>
        /// Only clears _running. The keep-alive loop notices within 2.5 s and calls Stop itself.
        /// </summary>
        public void StopInteractive() => _running = false;

        #region private
        /// <summary>
        /// Any non-empty argument array turns on debug mode; StartInteractive passes { "test" }, so
        /// console runs are always in debug mode.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            if (args != null && args.Length > 0)
                IsDebugMode = true;

            DataService.LogEvent += l => Logger.TestLog(l);
            // Runs before the first Logger call so the event-log source exists.
            Logger.CreateEventLog();
            base.OnStart(args);
            Logger.ServiceStarting(args);
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                // Exceptions from logging are swallowed so that a failing log write inside the
                // handler does not raise another exception.
                try
                {
                    Logger.UnhandledException(e);
                }
                catch
                {
                }
            };

            // OnStart returns without waiting for device setup, which runs on this thread.
            _keepAliveThread = new Thread(KeepAliveService);
            _keepAliveThread.Start();
        }

        protected override void OnStop()
        {
            if (_stopping)
                return;

            _stopping = true;

            try { Logger.ServiceStopping(); }
            catch { }

            // Clearing the flag first makes both worker loops stop starting new rounds.
            _running = false;

            // If we are here, we won't check for more device changes, so we will wait for 
            // device changes that might be in progress and stop after them
            _resetEvent.Wait();
            // Claims the event so the monitor thread cannot begin DoPeriodicWork while the
            // listener is being disposed.
            _resetEvent.Reset();

            try
            {
                if (_listener != null)
                {
                    _listener.Dispose();
                }

            }
            catch (Exception ex)
            {
                try { Logger.ServiceStopCrash(ex); }
                catch { }
            }
            try { Logger.ServiceStopped(); }
            catch { }

            // Releases the event so a monitor thread blocked in Wait can wake, see _running false
            // and exit.
            _resetEvent.Set();

            base.OnStop();
        }

        private void KeepAliveService()
        {
            _resetEvent.Set();
            _running = true;

            var initialized = false;
            for (var i = 0; i < INITIAL_DELAY_TIMES; i++)
            {
                Thread.Sleep(INITIAL_DELAY_MILLISECONDS);
                if (!_running)
                    break;
            }

            // Until initialization succeeds, a new attempt is made every 2.5 s. After success the
            // loop only sleeps until _running is cleared, then stops the service.
            while (_running)
            {
                Thread.Sleep(INITIALIZATION_RETRY_MILLISECONDS);
                if (!initialized)
                    initialized = FirstTimeInitialization();
            }
            Stop();
        }
        private bool FirstTimeInitialization()
        {
            try
            {
                // An exception is logged and false is returned, so the keep-alive loop retries on
                // its next pass.
                _listener = DeviceListenerFactory.CreateDeviceListener(ServiceHandle, false);
            }
            catch (Exception ex)
            {
                Logger.ServiceStartCrash(ex);
                return false;
            }

            // A null listener means no device type is configured. Clearing _running ends the
            // keep-alive loop, which stops the service instead of retrying.
            if (_listener == null)
            {
                Logger.DeviceListenerStartNoType();
                _running = false;
                return false;
            }
            _checkForChangesThread = new Thread(ConfigMonitor);
            _checkForChangesThread.Start();
            return true;
        }

        private void InitializeComponent() {
            this.ServiceName = "Zennenex CallerId Service";
        }

        private void ConfigMonitor()
        {
            while (_running)
            {
                for (var i = 0; i < THREAD_CHANGE_TIMES; i++)
                {
                    Thread.Sleep(THREAD_CHANGE_MILLISECONDS);
                    if (!_running)
                        break;
                }

                // Waits for the stop path to release the event before claiming it.
                _resetEvent.Wait();
                _resetEvent.Reset();

                // Stop may have begun while this thread slept or waited. In that case the event is
                // released unused and the loop ends.
                if (!_running)
                {
                    _resetEvent.Set();
                    break;
                }

                try
                {
                    _listener.DoPeriodicWork();
                }
                catch (Exception ex)
                {
                    // A failure is logged and the loop continues, so one failed periodic run does
                    // not end monitoring.
                    Logger.ServiceConfigCrash(ex);
                }

                _resetEvent.Set();

            }
        }

        #endregion
    }
}
