using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.CallerId.Model;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.CallerId
{
    /// <summary>
    /// Watches the caller-id tables the caller-id service writes: every second it reads the calls
    /// (CallerIdSettings' display mode, the current user, CallerIdExtraRecord) and raises
    /// PhoneCallsFound with them whenever a call was added or changed its status since the last
    /// read. A failed read raises ErrorFound and the watch goes on.
    /// </summary>
    public class DatabaseMonitor
    {
        private static DatabaseMonitor _instance;
        private readonly object _polling = new object();
        private Timer _timer;
        private string _lastCalls;

        public static DatabaseMonitor Instance
        {
            get { return _instance ?? (_instance = new DatabaseMonitor()); }
        }

        public static bool HasInstance
        {
            get { return _instance != null; }
        }

        public event EventHandler<List<CallerIdInfo>> PhoneCallsFound;
        public event EventHandler<string> ErrorFound;

        public void Start()
        {
            if (_timer == null)
                _timer = new Timer(o => Poll(), null, 0, 1000);
        }

        public static void StopOperation()
        {
            if (_instance != null && _instance._timer != null)
            {
                _instance._timer.Dispose();
                _instance._timer = null;
            }
        }

        private void Poll()
        {
            // A read that outlasts the second makes the next tick wait for the one after it.
            if (!Monitor.TryEnter(_polling))
                return;
            try
            {
                var calls = Queries.GetPhoneCalls((int)CallerIdSettings.CallerIdDisplayMode,
                    CurrentSettings.CurrentUser.UserId, CallerIdSettings.CallerIdExtraRecord);
                var state = string.Join(";", calls.Select(c => c.Id + ":" + (int)c.Status));
                if (state == _lastCalls)
                    return;
                _lastCalls = state;
                PhoneCallsFound?.Invoke(this, calls);
            }
            catch (Exception ex)
            {
                ErrorFound?.Invoke(this, ex.Message);
            }
            finally
            {
                Monitor.Exit(_polling);
            }
        }
    }
}
