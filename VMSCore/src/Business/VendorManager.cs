/*
 * Wraps the vendor-side server calls: login, logout, branches, contact, location, ping, opening,
 * broker change, remote control and tokens. Each method builds a string dictionary of form fields
 * and passes it to NetworkManager.Request with an API enum value, a success callback, a failure
 * callback and a timeout. The callbacks write status, payload, message and code into a Result that
 * the method creates and returns once Request returns. Some calls also change shared static
 * BaseInfo state: ChangeBroker can switch token mode and the order API prefix, GetExpressToken
 * stores the token, and SetVendorInfo rebuilds BaseInfo and restarts pinging. GetOauthToken
 * instead blocks on an async OAuth request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using VMSCore.Helper;
using VMSCore.ViewModel;
using Enumerations = VMSCore.Helper.Enumerations;


namespace VMSCore.Business
{
    /// <summary>
    /// Holds no instance state; every member is static, so callers share only what BaseInfo and
    /// NetworkManager keep.
    /// </summary>
    public class VendorManager
    {
        #region Login

        /// <summary>
        /// Login without an app version; BaseLogin's empty default keeps the appVersion field out
        /// of the request.
        /// </summary>
        public static Result<Operator> Login(string username, string password, string deviceId, string deviceType)
        {
            return BaseLogin(username, password, deviceId, deviceType);
        }

        /// <summary>
        /// Login variant that forwards the app version so the server receives it as an extra form
        /// field.
        /// </summary>
        public static Result<Operator> Login(string username, string password, string deviceId, string deviceType, string appVersion)
        {
            return BaseLogin(username, password, deviceId, deviceType, appVersion);
        }

        /// <summary>
        /// Shared login path for both overloads: it builds the form, sends it with the common
        /// timeout and maps the outcome onto one Result. The Result object is captured by both
        /// lambdas, so whichever callback runs decides Status, Response, Message, Code and
        /// ShouldRetry. If neither runs, the caller gets the values of a freshly constructed
        /// Result.
        /// </summary>
        private static Result<Operator> BaseLogin(string username, string password, string deviceId,
            string deviceType,string appVersion="")
        {
            var result = new Result<Operator>();

            try {
                // newMqtt and client are sent as fixed values on every login, next to the caller's
                // credentials and device identity.
                var parameters = new Dictionary<string, string>
            {
                {"username", username},
                {"password", password},
                {"UDID", deviceId},
                {"newMqtt", "1"},
                {"client", "Windows"},
                {"deviceType", deviceType}
            };
            // A null, empty or whitespace-only version such as "  " leaves the key out entirely
            // rather than sending a blank value.
            if (!string.IsNullOrWhiteSpace(appVersion))
            {
                parameters.Add("appVersion",appVersion);
            }

            NetworkManager.Request(Enumerations.Api.UserLogin, parameters, (response) => {
                // response.Data is turned into text and reparsed as a JObject, so the dynamic resp
                // allows member access on whatever JSON the server returned.
                dynamic resp = JObject.Parse(response.Data.ToString());

                result.Status = true;
                // Mapping the JSON to an Operator is left to CustomerService; this method only
                // marks success and stores what it returns.
                result.Response = BaseInfo.CustomerService.GetOperator(resp);
            }, (response) => {
                // On failure the server's code and message are logged at Info level and copied to
                // the result.
                Logger logger3 = LogManager.GetCurrentClassLogger();
                logger3.Info("FailLogin: " + response.Code + ":" + response.Message);
                result.Message = response.Message;
                result.Code = response.Code;
                // Login is the only call here that passes ShouldRetry through, so callers can tell
                // retryable login failures from final ones.
                result.ShouldRetry = response.ShouldRetry;
            }, null, BaseInfo.CommonTimeout);
        }
        catch (Exception ex)
            {
                // Exceptions thrown while building or sending the request are logged at Error
                // level, and only their message reaches the caller, with Code left as constructed.
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchLogin");
                result.Message = ex.Message;
            }

            return result;
        }

        #endregion

      
        #region LogOut

        /// <summary>
        /// Sends an empty form and passes -1 as the timeout instead of a BaseInfo value. Unlike the
        /// other calls it has no try/catch, so an exception from Request reaches the caller.
        /// </summary>
        public static Result<bool> LogOut()
        {
            var result= new Result<bool>();
            var parameters = new Dictionary<string, string>();

            NetworkManager.Request(Enumerations.Api.UserLogOut, parameters, response => {
                result.Status = true;
                result.Response = true;
            }, response => {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Info("FailSignOutVendor: " + response.Code + ":" + response.Message);
                result.Message = response.Message;
                result.Code = response.Code;
            }, null, -1);

            return result;
        }

        #endregion

        #region GetBranches

        /// <summary>
        /// Fetches the vendor's branch list with the background timeout.
        /// </summary>
        public static Result<List<Branch>> GetBranches(int vendorId)
        {
            var result = new Result<List<Branch>>();
         
            try {
                var parameters = new Dictionary<string, string>
                {
                    {"vendorId", vendorId.ToString()}
                };

                NetworkManager.Request(Enumerations.Api.GetBranches, parameters, (response) => {
                    // The list is read from the nested path result.data, as in
                    // {"result":{"data":[...]}}, and then deserialized into Branch objects. A
                    // missing result or data key makes the chained indexer throw before Status is
                    // set.
                    var deserializeObject = JsonConvert.DeserializeObject<List<Branch>>(JObject.Parse(response.Data.ToString())["result"]["data"].ToString());

                    result.Status = true;
                    result.Response = deserializeObject;
                }, (response) => {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailGetBranches: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.BackGroundTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchGetBranches");
                result.Message = ex.Message;
            }

            return result;
        }

        #endregion

        #region ContactUs

        /// <summary>
        /// Sends a contact request for the vendor. Status and Response both become true only when
        /// the success callback runs.
        /// </summary>
        public static Result<bool> ContactUs(int vendorId) {
            var result = new Result<bool>();
            lock (new object())
            {
                try
                {
                    var parameters = new Dictionary<string, string>
                    {
                    {"vendorId", vendorId.ToString()}
                    };

                    NetworkManager.Request(Enumerations.Api.ContactUs, parameters, (response) => {
                        result.Status = true;
                        result.Response = true;
                    }, (response) => {
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Info("FailContactUs: " + response.Code + ":" + response.Message);
                        result.Message = response.Message;
                        result.Code = response.Code;
                    }, null, BaseInfo.BackGroundTimeout);
                }
                catch (Exception ex)
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, " CatchContactUs");
                    result.Message = ex.Message;
                }

                return result;
            }
        }

        #endregion
        #region ChangeVendorLocation

        /// <summary>
        /// Saves the vendor's coordinates with the common timeout.
        /// </summary>
        public static Result<bool> ChangeVendorLocation(int vendorId, double lat, double lng) {
            var result = new Result<bool>();
            
                try
                {
                    // The invariant culture keeps the decimal point as '.', so 35.7 is sent as
                    // "35.7" even on machines whose culture would write "35,7".
                    var parameters = new Dictionary<string, string>
                {
                    {"latitude", lat.ToString(CultureInfo.InvariantCulture)},
                    {"longitude", lng.ToString(CultureInfo.InvariantCulture)},
                    {"vendorId", vendorId.ToString()}
                };

                    NetworkManager.Request(Enumerations.Api.SaveLocation, parameters, (response) => {
                        result.Status = true;
                        result.Response = true;
                    }, (response) => {
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Info("FailChangeVendorLocation: " + response.Code + ":" + response.Message);
                        result.Message = response.Message;
                        result.Code = response.Code;
                    }, null, BaseInfo.CommonTimeout);
                }
                catch (Exception ex)
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, " CatchChangeVendorLocation");
                    result.Message = ex.Message;
                }

                return result;
            
        }

        #endregion

        #region SendPing
        /// <summary>
        /// Internal heartbeat call. Besides the device identity it reports the broker type under
        /// "br" and the .NET and Windows versions held in BaseInfo.
        /// </summary>
        internal static Result<bool> SendPing(int vendorId, string deviceId, string deviceType,string brokerType, string appVersion)
        {
            var result = new Result<bool>();
           
            try {
                var parameters = new Dictionary<string, string>
                {
                    {"vendorId", vendorId.ToString()},
                    {"UDID", deviceId},
                    {"deviceType", deviceType},
                    {"br", brokerType},
                    {"dotNet",BaseInfo.DotNetVersion },
                    {"WindowsVersion",BaseInfo.WindowsVersion }
                };
            // As in login, the app version is added only when it has visible content.
            if (!string.IsNullOrWhiteSpace(appVersion))
            {
                parameters.Add("appVersion", appVersion);
            }

            // Uses PingTimeout, the same limit used by OpenVendor, ChangeBroker, RemoteControl and
            // GetExpressToken.
            NetworkManager.Request(Enumerations.Api.VendorSendPing, parameters, (response) => {
                    result.Status = true;
                    result.Response = true;
                }, (response) => {
                    // On failure the ping result gets only the server message; Code stays as
                    // constructed.
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailSendPing: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, null, BaseInfo.PingTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchSendPing");
                result.Message = ex.Message;
            }

            return result;
        }

        #endregion

        #region OpenVendor

        /// <summary>
        /// Marks the vendor as open on the server. The trailing comma in the initializer still
        /// yields exactly one field, vendorId.
        /// </summary>
        public static Result<bool> OpenVendor(int vendorId) {
            var result = new Result<bool>();

            try {
                var parameters = new Dictionary<string, string>
                {
                    {"vendorId", vendorId.ToString()},
                };

                NetworkManager.Request(Enumerations.Api.VendorOpen, parameters, (response) => {
                    result.Status = true;
                    result.Response = true;
                }, (response) => {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailOpenVendor: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.PingTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchOpenVendor");
                result.Message = ex.Message;
            }

            return result;
        }

        #endregion

        #region ChangeBroker

        /// <summary>
        /// Asks the server for broker details for this vendor, app version, device and broker type,
        /// and returns them as BrokerInfo.
        /// </summary>
        public static Result<BrokerInfo> ChangeBroker(int vendorId,string appVersion,string deviceId,string brokerType)
        {
            var result = new Result<BrokerInfo>();
            
            try {
                var parameters = new Dictionary<string, string>
                {
                    {"vendorId", vendorId.ToString()},
                    {"appVersion", appVersion},
                    {"UDID", deviceId},
                    {"br", brokerType}
                };

                NetworkManager.Request(Enumerations.Api.ChangeBroker, parameters, (response) => {
                    dynamic resp = JObject.Parse(response.Data.ToString());

                    // The whole data object is deserialized into BrokerInfo, and its fields are
                    // then also read directly from the same dynamic object.
                    result.Response = JsonConvert.DeserializeObject<BrokerInfo>(resp.data.ToString());
                    result.Status = true;

                    // is_token_base goes through Convert.ToBoolean, so a JSON true or false
                    // becomes a plain bool for the comparison below.
                    var isTokenBase = Convert.ToBoolean(resp.data.is_token_base);
                    var apiUrlPrefix = resp.data.api_url_prefix.ToString();
                    // The order API is rebuilt only when either value differs. For example, stored
                    // TokenBased false with prefix "a" and a response of true with "a" updates
                    // both fields and calls SetOrderApi; an identical response changes nothing.
                    if (BaseInfo.TokenBased != isTokenBase || BaseInfo.OrderPrefixApi != apiUrlPrefix)
                    {
                        BaseInfo.TokenBased = isTokenBase;
                        BaseInfo.OrderPrefixApi = apiUrlPrefix;
                        // Both fields are assigned before SetOrderApi runs, so the rebuild sees
                        // the new mode and prefix together.
                        BaseInfo.SetOrderApi();
                    }
                }, (response) => {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailChangeBroker: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.PingTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchChangeBroker");
                result.Message = ex.Message;
            }

            return result;
        }
        #endregion
        #region RemoteControl

        /// <summary>
        /// Reports a login or logout event for an agent code. isLogin true sends type "login", and
        /// false sends "logout".
        /// </summary>
        public static Result<bool> RemoteControl(string username, string deviceId, string agentCode, bool isLogin, string description)
        {
            var result = new Result<bool>();
            
            try {
                var parameters = new Dictionary<string, string>
                {
                    {"type", isLogin? "login":"logout"},
                    {"UDID", deviceId},
                    {"username", username},
                    {"agentCode", agentCode},
                    {"description", description}
                };
                NetworkManager.Request(Enumerations.Api.RemoteControl, parameters, (response) => {

                    // Success sets only Status, so Response keeps the value a new Result has.
                    result.Status = true;

                }, (response) => {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailRemoteControl: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.PingTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchRemoteControl");

                result.Message =  ex.Message;
            }

            return result;
        }

        #endregion

        #region SetVendorInfo  
        /// <summary>
        /// Constructs BaseInfo from the four values with an empty app version. Unlike the overload
        /// below it neither touches the ping timer nor sends a ping. Any exception is logged and
        /// returned as Status false with a fixed message.
        /// </summary>
        public static Result<bool> SetVendorInfo(int vendorId, string deviceId, string deviceType, string brokerType)
        {
            try
            {
                var baseInfo = new BaseInfo(vendorId, deviceId, deviceType, brokerType, "");

                    return new Result<bool> { Status = true, Response = true };
                }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e);
                return new Result<bool> { Status = false, Response = false, Message = "خطا در ثبت اطلاعات" };
            }
            
        }
        /// <summary>
        /// Reinitializes vendor state in a fixed order: stop the old ping timer, drop it, construct
        /// BaseInfo with the new values, then call SendPing.
        /// </summary>
        public static Result<bool> SetVendorInfo(int vendorId, string deviceId, string deviceType, string brokerType,string appVersion="")
        {
           try
            {
                // The timer is disabled before its reference is cleared, so the old instance stops
                // raising ticks instead of continuing unreferenced.
                if (BaseInfo.SendPingTimer!=null)
                    {
                    BaseInfo.SendPingTimer.Enabled = false;

                }
                BaseInfo.SendPingTimer = null;
                // SendPing is called only after this construction, once the new vendor, device,
                // broker and version values have been given to BaseInfo.
                var baseInfo = new BaseInfo(vendorId, deviceId, deviceType, brokerType, appVersion);
                BaseInfo.SendPing();


                return new Result<bool> { Status = true, Response = true };
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e);
                // The same fixed message is returned whatever the exception was; the details go
                // only to the log.
                return new Result<bool> { Status = false, Response = false, Message = "خطا در ثبت اطلاعات" };
            }
            
        }
        #endregion
        #region GetExpressToken
        /// <summary>
        /// Requests an express token. The field name here is vendor_id, where the other calls use
        /// vendorId.
        /// </summary>
        public static Result<string> GetExpressToken(int vendorId)
        {
            var result = new Result<string>();
            
            try {
                var parameters = new Dictionary<string, string>
                {
                    {"vendor_id", vendorId.ToString()},
                };

                NetworkManager.Request(Enumerations.Api.ExpressToken, parameters, (response) => {
                    dynamic resp = JObject.Parse(response.Data.ToString());
                    // The token at data.token is returned to the caller and also stored in
                    // BaseInfo.Token, so later requests that read the shared token use the new
                    // one.
                    result.Response = resp.data.token.ToString();
                    BaseInfo.Token = resp.data.token.ToString();
                    result.Status = true;


                }, (response) => {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailGetExpressToken: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.PingTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchGetExpressToken");
                result.Message = ex.Message;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Requests a token through a password grant with a fixed client id and the openid scope,
        /// sending the caller's username and password.
        /// </summary>
        public static Result<string> GetOauthToken(string username, string password)
        {
            var result = new Result<string>
            {
            };
            try
            {
                
                var parameters = new Dictionary<string, string>
                {
                    {"client_id", "vms"},
                    {"client_secret", "YOUR_CLIENT_SECRET"},
                    {"grant_type", "password"},
                    {"password", password},
                    {"username", username},
                    {"scope","openid" }
                };

                // The async request runs on the thread pool and .Result blocks until it finishes,
                // which keeps this method synchronous like the rest. Faults surface from .Result
                // as exceptions and are handled by the catch below.
                var task = System.Threading.Tasks.Task.Run(async () => await NetworkManager.OauthRequest(parameters));
                // Item1 of the returned tuple is the success flag and Item2 the text placed in
                // Message; Response is not set here.
                result.Status = task.Result.Item1;
                result.Message = task.Result.Item2;
                // Failures are logged at Error level with the returned text, where the other calls
                // log server failures at Info.
                if (!result.Status)
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Error(result.Message);
                }
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchGetOauthToken");
                result.Message = ex.Message;
            }
           
            return result;
        }
    }
}
