/*
 * Holds process-wide vendor and device identity, API timeouts, tokens and the selected customer
 * service as static state, and keeps a periodic ping running. The internal constructor copies its
 * arguments into the static properties, creates the shared ping timer once, and records the
 * installed .NET Framework and Windows versions from the registry. Each timer tick starts a
 * background worker that calls SendPing, which reads the static identity at that moment, so a
 * later construction changes what the next ping sends. SetCustomer must run before SetOrderApi,
 * which reads the chosen service's order URLs.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Net.Http;
using System.Threading;
using VMSCore.Business;
using VMSCore.Customer;
using static VMSCore.Helper.Constants.Application;

namespace VMSCore.Helper
{
    public class BaseInfo
    {
        internal BaseInfo(int vendorId, string deviceId, string deviceType, string brokerType, string appVersion)
        {
            VendorId = vendorId;
            DeviceId = deviceId;
            DeviceType = deviceType;
            BrokerType = brokerType;
            AppVersion = appVersion;
            // The timer is static and created only once, so a later BaseInfo reuses it and only
            // replaces the identity values above, which the next ping picks up.
            if (SendPingTimer == null)
            {
                SendPingTimer = new System.Timers.Timer();
                // Tell the timer what to do when it elapses
                SendPingTimer.Interval = _pingInterval;
                SendPingTimer.Enabled = true;
                SendPingTimer.Elapsed += SendPingTimer_Elapsed;
            }
            GetDotNetFromRegistry();
        }

        /// <summary>
        /// Runs on a thread-pool thread at each tick. Handing SendPing to a new BackgroundWorker
        /// lets the tick return at once, so a slow ping does not delay the next tick and pings can
        /// overlap.
        /// </summary>
        private void SendPingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += ((by,i) => SendPing());
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Timeouts in milliseconds, so 5000 is five seconds.
        /// </summary>
        internal static readonly int PingTimeout = 5000;
        internal static readonly int CommonTimeout = 10000;
        internal static readonly int ReportTimeout = 20000;
        internal static readonly int BackGroundTimeout = 5000;
        internal static readonly int MenuTimeout = 40000;
        internal static int PingInterval = 60000;
        /// <summary>
        /// Copied from PingInterval once during static initialization, giving 60000 ms (one
        /// minute). Later writes to PingInterval do not change it; only PingStatusInterval does.
        /// </summary>
        static int _pingInterval = PingInterval;

        internal static int PingStatusInterval
        {
            get
            {
                return _pingInterval;
            }
            // Stops the shared timer, sets the new period and starts it again, so the next ping
            // comes a full interval after the change. Before any BaseInfo exists it only stores
            // the value, which the constructor then uses for the new timer.
            set
            {
                _pingInterval = value;
                if (SendPingTimer != null)
                {
                    SendPingTimer.Stop();
                    SendPingTimer.Interval = value;
                    SendPingTimer.Enabled = true;
                    SendPingTimer.Start();
                }
            }
        }
        internal static string OrderPrefixApi = "https://vmsapi.example";

        internal static int VendorId { get; set; }
        internal static string DeviceId { get; set; }
        internal static string DeviceType { get; set; }
        internal static string BrokerType { get; set; }
        internal static string AppVersion { get; set; }
        static string _token;
        internal static string ExpressToken { get; set; }
        internal static string DotNetVersion { get; set; }
        internal static string WindowsVersion { get; set; }
        internal static bool TokenBased = true;
        static bool _expiredtoken;
        internal static ICustomerService CustomerService;
        internal static System.Timers.Timer SendPingTimer;
        public static event Action<string> ChangeToken;
        public static event Action<bool> ExpiredRefreshToken;
        /// <summary>
        /// Every assignment raises ChangeToken with the new value, even when it equals the old one.
        /// </summary>
        internal static string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
                ChangeToken?.Invoke(_token);
            }
        }

        /// <summary>
        /// Every assignment raises ExpiredRefreshToken with the new flag, whether true or false.
        /// </summary>
        internal static bool ExpiredToken
        {
            get
            {
                return _expiredtoken;
            }
            set
            {
                _expiredtoken = value;
                ExpiredRefreshToken?.Invoke(_expiredtoken);
            }
        }

        internal static void SendPing()
        {
            VendorManager.SendPing(BaseInfo.VendorId, BaseInfo.DeviceId, BaseInfo.DeviceType, BaseInfo.BrokerType, BaseInfo.AppVersion);
        }

        /// <summary>
        /// Matches the string case-sensitively. Unmatched values, including null, fall to the
        /// default branch, so every call leaves CustomerService set.
        /// </summary>
        public static void SetCustomer(string customer)
        {

            switch (customer)
            {
                case "VMS":
                    CustomerService = new RalmelorCustomerService();
                    break;
                case "MINOLIN":
                    CustomerService = new MinolinCustomerService();
                    break;
                case "MART":
                    CustomerService = new DorrovioCustomerService();
                    break;
                case "ZENNENEX":
                    CustomerService = new SDKCustomerService();
                    break;
                case "SYVIBEX":
                    CustomerService = new SDKCustomerService();

                    break;
                default:
                    CustomerService = new SDKCustomerService();
                    break;
            }
       }

        /// <summary>
        /// Reads CustomerService, so SetCustomer must have run first; otherwise this throws
        /// NullReferenceException. Points the four order actions at the customer-specific URLs.
        /// </summary>
        internal static void SetOrderApi()
        {

            Api.Urls[Enumerations.Api.OrderAck] = CustomerService.AckApi;
            Api.Urls[Enumerations.Api.OrderPick] = CustomerService.PickApi;
            Api.Urls[Enumerations.Api.OrderAccept] = CustomerService.AcceptApi;
            Api.Urls[Enumerations.Api.OrderReject] = CustomerService.RejectApi;


        }

        /// <summary>
        /// If the subkey is missing, OpenSubKey returns null and the GetValue call throws; the
        /// catch logs it, and both DotNetVersion and WindowsVersion stay unset. If the key exists
        /// but has no Release value, Convert.ToInt32(null) gives 0 and the version becomes
        /// Not-Detected.
        /// </summary>
        static void GetDotNetFromRegistry()
        {
            Logger Logger = LogManager.GetCurrentClassLogger();
            try
            {
                using (Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
                {
                    int version = Convert.ToInt32(ndpKey.GetValue("Release"));
                    DotNetVersion = CheckFor45DotVersion(version);
                    WindowsVersion = Environment.OSVersion.Version.ToString();
                    Logger.Info("DotNet: " + DotNetVersion + " WindowsVersion: " + WindowsVersion);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, " CatchGetDotNetFromRegistry");
            }
        }
        /// <summary>
        /// Checks thresholds from highest to lowest, so the first one reached wins. For example,
        /// 461000 is below 461308 but at least 460798, giving 4.7.
        /// </summary>
        static string CheckFor45DotVersion(int releaseKey)
        {
            if (releaseKey >= 461808)
            {
                return "4.7.2";
            }
            if (releaseKey >= 461308)
            {
                return "4.7.1";
            }
            if (releaseKey >= 460798)
            {
                return "4.7";
            }
            if (releaseKey >= 394802)
            {
                return "4.6.2";
            }
            if (releaseKey >= 394254)
            {
                return "4.6.1";
            }
            if (releaseKey >= 393295)
            {
                return "4.6";
            }
            if (releaseKey >= 393273)
            {
                return "4.6 RC";
            }
            if (releaseKey >= 379893)
            {
                return "4.5.2";
            }
            if (releaseKey >= 378675)
            {
                return "4.5.1";
            }
            if (releaseKey >= 378389)
            {
                return "4.5";
            }
            // This code should never execute. A non-null release key should mean
            // that 4.5 or later is installed.
            return "Not-Detected";

        }
    }
}
