/*
 * Runs the license check loop for the service. It first keeps trying to construct the AxTiny
 * hardware-lock control. Then, on a worker thread, it repeatedly validates the POS configuration
 * and database connection, reads the customer id and lock IP address, and queries the lock. When
 * the lock checks out, it initializes the server and client license controllers and starts client
 * validation for licensed features. Steps hand data to each other through static fields:
 * checkConfigFile fills _connectionString, checkDatabase fills _lockIpAddress and CustomerId,
 * checkTinyLock fills LockId, and initLicenseController reads the last two. Failures are reported
 * by setting a status on LicenseController.Instance, and the loop retries after a delay.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Ninject;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Encryption;
using Zennenex.LicenseManager.Client.Model;
using Zennenex.LicenseManager.Client.Utility;
using Zennenex.LicenseManager.Server.Business;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.Utility;
using Zennenex.Utility.Extenstion;
using AxTINYLib;


namespace Zennenex.POS.LicenseManager.WindowsService
{
    class LockController
    {
        #region Fields
        /// <summary>
        /// Delay in milliseconds before retrying a pass whose config file check failed.
        /// </summary>
        private static int COFIG_FILE_CHECK_INTERVAL = 1000;
        /// <summary>
        /// Delay in milliseconds before retrying a pass whose database settings check failed.
        /// </summary>
        private static int DATABASE_CHECK_INTERVAL = 1000;
        /// <summary>
        /// Delay in milliseconds after every lock check, whether it failed or not, and after each
        /// failed AxTiny construction in Start.
        /// </summary>
        static int LOCK_CHECK_INTERVAL = 30000;
        /// <summary>
        /// Number of lock checks per outer pass. With 1, the inner loop test goes 0&lt;1 (runs,
        /// counter becomes 1) and then 1&lt;1 (stops), so configuration and settings are rechecked
        /// before each lock check, roughly every 30 seconds.
        /// </summary>
        static int CYCLE_REFRESH_ITERATE_COUNT = 1;

        /// <summary>
        /// Cleared by Stop. Both loops in start test it, so the worker ends only after its current
        /// step or sleep finishes.
        /// </summary>
        static bool _isRunning = false;
        /// <summary>
        /// Makes ModuleInitializer.Initialize run once per process, on the first pass that gets
        /// past the config file check.
        /// </summary>
        static bool _isModulesInitialized = false;
        static bool _isTinyInitialized = false;

        /// <summary>
        /// Results of checkConfigFile and checkDatabase. Both are reset to false at the top of
        /// every outer pass, so a success from an earlier pass is never reused.
        /// </summary>
        static bool _isConfigFileOk = false;
        static bool _isDatabaseStoredDataOk = false;

        /// <summary>
        /// Counts lock checks within one outer pass and is reset to 0 at the top of each pass.
        /// </summary>
        static int _refreshCounter = 0;
        static string _lorviroExePath = "";
        static string _connectionString = "";
        static string _lockIpAddress;

        #region Variables
        /// <summary>
        /// Created once by initTiny and reused for every lock check; checkTinyLock calls
        /// CreateControl on it each time.
        /// </summary>
        static AxTiny _tiny;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Set by checkDatabase from the global settings or from the secondary-server config keys,
        /// then passed to the server license controller.
        /// </summary>
        public static string CustomerId { get; set; }
        /// <summary>
        /// Upper-cased data partition read from the lock, set only after it passes isLockIdValid.
        /// </summary>
        public static string LockId { get; set; }

        #endregion Properties
        #endregion Fields


        #region Controller Methods
        /// <summary>
        /// Blocks the caller until the AxTiny control can be constructed, then hands the check loop
        /// to a new thread and returns. The retry loop does not consult _isRunning, so it keeps
        /// retrying every 30 seconds until construction succeeds. A FileNotFoundException whose
        /// text mentions AxInterop.TINYLib maps to the assembly-not-found status. A COMException
        /// maps to the not-registered status. Any other exception maps to the unknown-error status
        /// and is also logged.
        /// </summary>
        public static void Start()
        {
            _isRunning = true;

            while (!_isTinyInitialized)
            {
                bool hasError = false;
                try
                {
                    initTiny();
                    _isTinyInitialized = true;
                }
                catch (FileNotFoundException exc)
                {
                    hasError = true;
                    if (exc.ToString().Contains("AxInterop.TINYLib"))
                    {
                        setTinyStatus(TinyLockStatusTypes.TinyAssemblyNotFound);
                    }
                    else
                    {
                        setTinyStatus(TinyLockStatusTypes.UnknownError);
                        logError(exc.ToString());
                    }

                }
                catch (COMException)
                {
                    hasError = true;
                    setTinyStatus(TinyLockStatusTypes.TinyNotRegistered);
                }
                catch (Exception exc)
                {
                    hasError = true;
                    setTinyStatus(TinyLockStatusTypes.UnknownError);
                    logError(exc.ToString());
                }
                finally
                {
                    // Sleeps only after a failure; on success the loop condition is already false
                    // and the worker starts at once.
                    if (hasError)
                    {
                        Thread.Sleep(LOCK_CHECK_INTERVAL);

                    }
                }
            }

            var thread = new Thread(new ThreadStart(start));
            thread.Start();

        }

        public static void Stop()
        {
            _isRunning = false;
        }

        /// <summary>
        /// Outer loop. Each pass re-reads configuration and settings from scratch, so edits to the
        /// config file or the database settings take effect on the next pass without restarting the
        /// service. A failed check sleeps briefly and restarts the pass, and only a pass where both
        /// checks succeed reaches the lock check.
        /// </summary>
        private static void start()
        {
            while (_isRunning)
            {
                _refreshCounter = 0;
                _isConfigFileOk = false;
                _isDatabaseStoredDataOk = false;

                #region ZennenexPOS.exe.config file
                checkConfigFile();

                if (!_isConfigFileOk)
                {
                    Thread.Sleep(COFIG_FILE_CHECK_INTERVAL);
                    continue;
                }
                #endregion ZennenexPOS.exe.config file
                var con = new ConnectionStringProvider();
                con.SetConnectionString(_connectionString);
                // Ninject's Rebind replaces any earlier binding, so from here on requests for
                // IConnectionStringProvider from this kernel get this instance, which carries the
                // string checkConfigFile just built. It is redone on every pass because that
                // string can change between passes.
                DIContainer.Current.Kernel.Rebind<IConnectionStringProvider>().ToConstant<ConnectionStringProvider>(con);

                if (!_isModulesInitialized)
                {
                    ModuleInitializer.Initialize();
                    _isModulesInitialized = true;
                }
                checkDatabase();
                if (!_isDatabaseStoredDataOk)
                {
                    Thread.Sleep(DATABASE_CHECK_INTERVAL);
                    continue;
                }

                // Post-increment compares the old counter value, so the body runs
                // CYCLE_REFRESH_ITERATE_COUNT times unless Stop intervenes. Exceptions from the
                // lock check or from license initialization are turned into statuses here, which
                // keeps the loop alive.
                while (_refreshCounter++ < CYCLE_REFRESH_ITERATE_COUNT && _isRunning)
                {
                    try
                    {
                        // A false result already has its status set inside checkTinyLock, so
                        // nothing more is done here.
                        var isLockCorrect = checkTinyLock();
                        if (isLockCorrect)
                        {
                            initLicenseController();
                        }
                    }
                    catch (FileNotFoundException exc)
                    {
                        if (exc.ToString().Contains("AxInterop.TINYLib"))
                        {
                            setTinyStatus(TinyLockStatusTypes.TinyAssemblyNotFound);
                        }
                        else
                        {
                            setTinyStatus(TinyLockStatusTypes.UnknownError);
                            logError(exc.ToString());
                        }

                    }
                    catch (COMException)
                    {
                        setTinyStatus(TinyLockStatusTypes.TinyNotRegistered);
                    }
                    catch (Exception exc)
                    {
                        setTinyStatus(TinyLockStatusTypes.UnknownError);
                        logError(exc.ToString());
                    }


                    Thread.Sleep(LOCK_CHECK_INTERVAL);
                }


            }
        }

        /// <summary>
        /// The exception handling around this call in Start tells a missing interop assembly apart
        /// from a COM failure.
        /// </summary>
        private static void initTiny()
        {
            _tiny = new AxTiny();
        }

        /// <summary>
        /// Reloads settings and validates the customer id and lock IP address. They come from the
        /// global settings normally, or from the LicenseServerSecondary config keys when
        /// LicenseServerUseSecondaryServer is true (a missing key counts as false). Checks run in
        /// the order empty customer id, empty IP, invalid IP. The first failure sets its status,
        /// leaves _isDatabaseStoredDataOk false and returns without touching _lockIpAddress or
        /// CustomerId, so those keep earlier values that start will not use.
        /// </summary>
        private static void checkDatabase()
        {

            var settingController = (ISettingControllerService)DIContainer.Current.Kernel.GetService(typeof(ISettingControllerService));
            settingController.ReloadSettings();
            var globalSettings = settingController.GlobalSettings;
            var localSettings = settingController.LocalSettings;

            if (!ConfigFileUtility.GetBoolValue("LicenseServerUseSecondaryServer", false))
            {
                if (string.IsNullOrEmpty(globalSettings.CustomerId))
                {
                    _isDatabaseStoredDataOk = false;
                    LicenseController.Instance.SetStatus(Statuses.EmptyCustomerId.StatusCode, Statuses.EmptyCustomerId.StatusText);
                    return;
                }

                if (string.IsNullOrEmpty(globalSettings.LockIpAddress))
                {
                    LicenseController.Instance.SetStatus(Statuses.EmptyLockIpAddress.StatusCode, Statuses.EmptyLockIpAddress.StatusText);
                    _isDatabaseStoredDataOk = false;
                    return;
                }

                if (!NetworkUtility.IsIpAddressValid(globalSettings.LockIpAddress))
                {
                    LicenseController.Instance.SetStatus(Statuses.InvalidLockIpAddress.StatusCode, Statuses.InvalidLockIpAddress.StatusText);
                    _isDatabaseStoredDataOk = false;
                    return;
                }
                _lockIpAddress = globalSettings.LockIpAddress;
                CustomerId = globalSettings.CustomerId;
                _isDatabaseStoredDataOk = true;
            }
            else
            {
                if (string.IsNullOrEmpty(ConfigFileUtility.GetStringValue("LicenseServerSecondaryCustomerId", "")))
                {
                    _isDatabaseStoredDataOk = false;
                    LicenseController.Instance.SetStatus(Statuses.EmptyCustomerId.StatusCode, Statuses.EmptyCustomerId.StatusText);
                    return;
                }

                if (string.IsNullOrEmpty(ConfigFileUtility.GetStringValue("LicenseServerSecondaryLockIpAddress", "")))
                {
                    LicenseController.Instance.SetStatus(Statuses.EmptyLockIpAddress.StatusCode, Statuses.EmptyLockIpAddress.StatusText);
                    _isDatabaseStoredDataOk = false;
                    return;
                }

                if (!NetworkUtility.IsIpAddressValid(ConfigFileUtility.GetStringValue("LicenseServerSecondaryLockIpAddress", "")))
                {
                    LicenseController.Instance.SetStatus(Statuses.InvalidLockIpAddress.StatusCode, Statuses.InvalidLockIpAddress.StatusText);
                    _isDatabaseStoredDataOk = false;
                    return;
                }
                _lockIpAddress = ConfigFileUtility.GetStringValue("LicenseServerSecondaryLockIpAddress", "");
                CustomerId = ConfigFileUtility.GetStringValue("LicenseServerSecondaryCustomerId", "");
                _isDatabaseStoredDataOk = true;
            }
            
        }

        /// <summary>
        /// Checks that the POS executable path is set and the file exists, then decodes the POS
        /// config file into SQL Server credentials and builds _connectionString from them. It then
        /// confirms that a connection can be opened. Each failure sets its own status and returns
        /// with _isConfigFileOk false; only a successful connection test sets it true.
        /// </summary>
        private static void checkConfigFile()
        {
            if (string.IsNullOrEmpty(ConfigFileUtility.ZennenexPOSExecutablePath))
            {
                _isConfigFileOk = false;
                LicenseController.Instance.SetStatus(Statuses.EmptyLorviroExePath.StatusCode, Statuses.EmptyLorviroExePath.StatusText);
                return;
            }

            if (!File.Exists(ConfigFileUtility.ZennenexPOSExecutablePath))
            {
                _isConfigFileOk = false;
                LicenseController.Instance.SetStatus(Statuses.InvalidLorviroExePath.StatusCode, Statuses.InvalidLorviroExePath.StatusText);
                return;
            }
            string serverName = "";
            string dbName = "";
            string userName = "";
            string password = "";
            string isAutoLogin = "";

            var connString = ConfigFileUtility.ZennenexPOSCfgPath;
            var cfg = new ConfigReader();
            cfg.DecodeConfig(connString, out serverName, out dbName, out userName, out password, out isAutoLogin);
            // For example, server S, database D, user U and password P give "Data Source=S;Initial
            // Catalog=D;Integrated Security=false;User ID=U;Password=P;", which is SQL
            // authentication rather than Windows authentication.
            _connectionString = "Data Source=" + serverName + ";Initial Catalog=" + dbName + ";Integrated Security=false" + ";User ID=" + userName + ";Password=" + password + ";";

            // The LORVIROBankConnectionString config value is cleared on every check.
            ConfigFileUtility.SetValue("LORVIROBankConnectionString", "");

            if (_connectionString.Equals("notfound"))
            {
                _isConfigFileOk = false;
                LicenseController.Instance.SetStatus(Statuses.EmptyConnectionString.StatusCode, Statuses.EmptyConnectionString.StatusText);
                return;
            }

            // Re-tested on every outer pass, so a database outage is reported on the next pass and
            // blocks the lock check until the connection works again.
            if (!DatabaseUtility.CanConnectToDatabase(_connectionString))
            {
                _isConfigFileOk = false;
                LicenseController.Instance.SetStatus(Statuses.DatabaseConnectionError.StatusCode, Statuses.DatabaseConnectionError.StatusText);
                return;
            }

            _isConfigFileOk = true;
        }

        /// <summary>
        /// Opens the lock through AxTiny and verifies the data partition it holds. The error code
        /// is checked twice: after opening, and again after setting the password and options. Any
        /// nonzero code goes to manageTinyErrors and the method returns false. A partition that
        /// fails isLockIdValid gives the invalid-lock status, and LockId changes only when true is
        /// returned.
        /// </summary>
        private static bool checkTinyLock()
        {
            var ipAddress = _lockIpAddress;

            _tiny.CreateControl();
            // The loopback address selects local initialization through Initialize. Any other
            // address is trimmed, stored in ServerIP and opened through NetWorkINIT instead.
            if (ipAddress == "127.0.0.1")
            {
                _tiny.Initialize = true;
            }
            else
            {
                _tiny.ServerIP = ipAddress.Trim();
                _tiny.NetWorkINIT = true;
            }

            if (_tiny.TinyErrCode != 0)
            {
                manageTinyErrors(_tiny.TinyErrCode);
                return false;
            }

            _tiny.UserPassWord = "<TINY_USER_PASSWORD>";
            _tiny.SetTrackingNtUser(false);
            _tiny.ShowTinyInfo = true;

            if (_tiny.TinyErrCode != 0)
            {
                manageTinyErrors(_tiny.TinyErrCode);
                return false;
            }

            var dataPartitionStr = _tiny.DataPartition;

            bool isValidLock = isLockIdValid(dataPartitionStr);
            if (!isValidLock)
            {
                setTinyStatus(TinyLockStatusTypes.InvalidLock);
                return false;
            }

            LockId = dataPartitionStr.ToUpper();
            return true;
        }

        /// <summary>
        /// The first three characters are a checksum of the rest. For "AbC12345", the prefix "AbC"
        /// must equal getLockIdCrc("12345"), ignoring case. A null string or one shorter than three
        /// characters makes Substring throw, which start reports as an unknown error and logs.
        /// </summary>
        private static bool isLockIdValid(string lockId)
        {
            var crc = lockId.Substring(0, 3);
            var calculatedCrc = getLockIdCrc(lockId.Remove(0, 3));

            return crc.ToLower().Equals(calculatedCrc.ToLower());
        }

        /// <summary>
        /// Maps AxTiny error codes to status types, with 5 and 6 sharing the network status. A code
        /// with no case here, such as 3 or 4, sets no status, although checkTinyLock still returns
        /// false.
        /// </summary>
        private static void manageTinyErrors(short tinyErrCode)
        {
            switch (tinyErrCode)
            {
                case 1://Lock not found
                    setTinyStatus(TinyLockStatusTypes.LockNotFound);
                    break;
                case 2:// wrong Developer number
                    setTinyStatus(TinyLockStatusTypes.InvalidLock);
                    break;
                case 5:
                case 6:
                    setTinyStatus(TinyLockStatusTypes.NetworkProblems);
                    break;
                case 7:
                    setTinyStatus(TinyLockStatusTypes.ClientsCountExceeded);
                    break;
                case 8:
                    setTinyStatus(TinyLockStatusTypes.ClientFirewallIsOn);
                    break;
                case 9:
                    setTinyStatus(TinyLockStatusTypes.TransferedDataManipulated);
                    break;
                case 10:
                    setTinyStatus(TinyLockStatusTypes.LockDataManipulated);
                    break;
                case 11:
                    setTinyStatus(TinyLockStatusTypes.UsbPortShared);
                    break;


            }
        }

        /// <summary>
        /// Translates a status type into its Statuses entry and publishes it on
        /// LicenseController.Instance. Values without a case fall back to the unknown-error status,
        /// so s is never null at the SetStatus call.
        /// </summary>
        private static void setTinyStatus(TinyLockStatusTypes status)
        {
            Zennenex.LicenseManager.Server.Model.Status s = null;
            switch (status)
            {
                case TinyLockStatusTypes.TinyNotRegistered:
                    s = Statuses.TinyErrorTinyNotRegistered;
                    break;
                case TinyLockStatusTypes.TinyAssemblyNotFound:
                    s = Statuses.TinyErrorTinyAssemblyNotFound;
                    break;
                case TinyLockStatusTypes.LockNotFound:
                    s = Statuses.TinyErrorLockNotFound;
                    break;
                case TinyLockStatusTypes.InvalidLock:
                    s = Statuses.TinyErrorInvalidLock;
                    break;
                case TinyLockStatusTypes.NetworkProblems:
                    s = Statuses.TinyErrorNetworkProblems;
                    break;
                case TinyLockStatusTypes.ClientsCountExceeded:
                    s = Statuses.TinyErrorClientsCountExceeded;
                    break;
                case TinyLockStatusTypes.ClientFirewallIsOn:
                    s = Statuses.TinyErrorClientFirewallIsOn;
                    break;
                case TinyLockStatusTypes.TransferedDataManipulated:
                    s = Statuses.TinyErrorTransferedDataManipulated;
                    break;
                case TinyLockStatusTypes.LockDataManipulated:
                    s = Statuses.TinyErrorLockDataManipulated;
                    break;
                case TinyLockStatusTypes.UsbPortShared:
                    s = Statuses.TinyErrorUsbPortShared;
                    break;
                case TinyLockStatusTypes.UnknownError:
                    s = Statuses.TinyErrorUnknownError;
                    break;
                default:
                    s = Statuses.TinyErrorUnknownError;
                    break;
            }
            LicenseController.Instance.SetStatus(s.StatusCode, s.StatusText);
        }

        /// <summary>
        /// Runs after every successful lock check. It re-initializes the server controller with
        /// CustomerId and LockId and the client controller against the loopback address. If the
        /// server status code is 0, it starts client validation for up to three limits: the
        /// parallel product info limit always, and the web terminal count and the maximum company
        /// count each only when HasFeature returns a value equal to "true", ignoring case. A limit
        /// whose feature value response has an error is skipped.
        /// </summary>
        private static void initLicenseController()
        {
            #region Activate License Server

            var serverController = LicenseController.Instance;
            var clientController = Zennenex.LicenseManager.Client.Business.LicenseController.Instance;

            serverController.Initialize(CustomerId, LockId);
            clientController.Initialize("127.0.0.1");

            var serverStatus = serverController.GetStatus();
            if (serverStatus.StatusCode == 0)
            {
                // Don't remove. This is maxProductInfoUsedInParallel (this is must getted to store in dictionary later)
                var maxProductInfoUsedInParallelResponse = clientController.GetFeatureValue((int)FeatureTypes.المثنی_اطلاعات_کالا);
                if (!maxProductInfoUsedInParallelResponse.HasError)
                {
                    int maxProductInfoUsedInParallel = 1;
                    // A value that Int32.Parse rejects (null, non-numeric or out of range) is
                    // ignored, so the limit stays at 1; the two limits below fall back to 0
                    // instead.
                    try { maxProductInfoUsedInParallel = Int32.Parse(maxProductInfoUsedInParallelResponse.Value); }
                    catch { }
                    serverController.StartClientValidation(FeatureTypes.المثنی_اطلاعات_کالا.ToString(), maxProductInfoUsedInParallel);
                }

                var hasWebTerminalFeature = clientController.HasFeature((int)FeatureTypes.ترمینال_وب);
                if (!hasWebTerminalFeature.HasError && hasWebTerminalFeature.Value.ToLower().Equals("true"))
                {
                    var webTerminalCountResponse = clientController.GetFeatureValue((int)FeatureTypes.تعداد_کاربر_متصل_ترمینال_وب);
                    if (!webTerminalCountResponse.HasError)
                    {
                        int webTerminalCount = 0;
                        try { webTerminalCount = Int32.Parse(webTerminalCountResponse.Value); }
                        catch { }
                        serverController.StartClientValidation(FeatureTypes.تعداد_کاربر_متصل_ترمینال_وب.ToString(), webTerminalCount);
                    }
                }

                var hasMultiCompanyFeature = clientController.HasFeature((int)FeatureTypes.چندشعبه_ای_شدن);
                if (!hasMultiCompanyFeature.HasError && hasMultiCompanyFeature.Value.ToLower().Equals("true"))
                {
                    var maxCompanyCountResponse = clientController.GetFeatureValue((int)FeatureTypes.حداکثر_تعداد_شعبه);
                    if (!maxCompanyCountResponse.HasError)
                    {
                        int maxCompanyCount = 0;
                        try { maxCompanyCount = Int32.Parse(maxCompanyCountResponse.Value); }
                        catch { }
                        serverController.StartClientValidation(FeatureTypes.حداکثر_تعداد_شعبه.ToString(), maxCompanyCount);
                    }
                }
            }

            #endregion Activate License Server
        }

        #endregion Controller Methods

        #region Helper Methods
        /// <summary>
        /// Transforms the input with SEDAE52425A413b89EDC490EAAB1785.EDC490EAAB1785 and keeps the
        /// first three non-digit characters of the result, in order. For example, a result of
        /// "4k9Qz7w" gives "kQz". A result with fewer than three non-digits gives a shorter string,
        /// which cannot match the three-character prefix in isLockIdValid.
        /// </summary>
        static string getLockIdCrc(string input)
        {
            var clearStr = SEDAE52425A413b89EDC490EAAB1785.EDC490EAAB1785(input, "<LOCK_ID_KEY>");
            string output = "";
            for (int i = 0; i < clearStr.Length && output.Length < 3; i++)
            {
                if (!char.IsDigit(clearStr[i]))
                    output += clearStr[i];
            }
            return output;
        }

        /// <summary>
        /// Writes the message to a fixed log file on drive C. Any exception thrown while logging is
        /// swallowed, so error reporting cannot stop the check loop.
        /// </summary>
        private static void logError(string message)
        {
            try
            {
                message.Log("Zennenex License Server Error", @"C:\\Zennenex License Server Error.txt");
            }
            catch { }
        }
        #endregion Helper Methods
    }
}
