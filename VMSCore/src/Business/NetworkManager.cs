/*
 * Sends the program's HTTP calls to its back-end services and reports each outcome through
 * callbacks instead of return values. Most of the synchronous methods build an HttpWebRequest from
 * the URL and verb that the Application.Api tables give for an Api value, read the body as UTF-8
 * JSON, and then pick a callback. They call success when the body's status field is true, or
 * failure with a FailureResponse built from the body's error object. WebExceptions become
 * FailureResponse values: a fixed code -1 connection message, a code 504 timeout message, or the
 * server's own error code when the error body parses. The HttpWebRequest methods share one static
 * cookie container, and Request also keeps static state for token renewal and the ping back-off.
 * OauthRequest is the one async method and returns a (succeeded, token-or-error) tuple instead of
 * using callbacks.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using VMSCore.Helper;
using static VMSCore.Helper.Constants;
using static VMSCore.Helper.Enumerations;
using VMSCore.ViewModel;

namespace VMSCore.Business
{
    /// <summary>
    /// Every method and field is static, so the fields below hold state across calls from all
    /// threads.
    /// </summary>
    class NetworkManager
    {
        /// <summary>
        /// Cookie jar shared by every HttpWebRequest made here, so cookies set by one response are
        /// sent on later calls. Request, ExpressRequest and MapRequest create it on first use.
        /// UploadRequest, RequestBody and ExpressRequestBody assign it as it stands, so until one
        /// of the first three has run it is null there and those requests carry no cookie
        /// container.
        /// </summary>
        private static CookieContainer Container;
        /// <summary>
        /// Set when a VendorSendPing call times out in Request. It is cleared by the next
        /// successful VendorSendPing, which also restores BaseInfo.PingStatusInterval to
        /// BaseInfo.PingInterval.
        /// </summary>
        private static bool _changePingInterval = false;
        /// <summary>
        /// The call to replay after a token renewal. Request stores its api, parameters and both
        /// callbacks in these four static fields just before asking for a new token, and the
        /// renewal's success callback reads them back. They therefore hold whichever call most
        /// recently hit a 401 with a token.
        /// </summary>
        private static Api _lastApi;
        private static Dictionary<string, string> _lastParameters;
        private static OnSuccess _lastSuccess;
        private static OnFailuare _lastFailure;
        
        #region vendor2
        /// <summary>
        /// Look up the endpoint URL and the HTTP verb for an Api value in the application's tables;
        /// every HttpWebRequest method here goes through these lookups.
        /// </summary>
        private static string GetUrl(Api api) => Application.Api.Urls[api];
        private static string GetMethod(Api api) => Application.Api.Methods[api];

        /// <summary>
        /// Runs on the thread that made the request, before the synchronous request method returns.
        /// </summary>
        internal delegate void OnSuccess(SuccessResponse response);

        internal class SuccessResponse
        {
            /// <summary>
            /// The whole parsed response as a JObject, status and error fields included, so callers
            /// read their own fields from it dynamically.
            /// </summary>
            public dynamic Data { get; set; }

            public SuccessResponse(dynamic data)
            {
                Data = data;
            }
        }

        /// <summary>
        /// Receives the failure outcomes: a false status in the body, an error body sent with a
        /// failed HTTP status, a timeout, or a connection error.
        /// </summary>
        internal delegate void OnFailuare(FailureResponse response);

        internal class FailureResponse
        {
            /// <summary>
            /// -1 for connection errors, 504 for timeouts, otherwise the server's error code;
            /// Message is the text built for that code.
            /// </summary>
            public int Code { get; set; }

            public string Message { get; set; }

            /// <summary>
            /// True for failures built in the WebException handlers of Request, RequestBody,
            /// ExpressRequest and ExpressRequestBody. False when the server answered normally with
            /// a false status, and throughout UploadRequest.
            /// </summary>
            internal bool ShouldRetry { get; set; }

            public FailureResponse(int code, string message, bool shouldRetry = false)
            {
                Code = code;
                Message = message;
                ShouldRetry = shouldRetry;
            }
        }

        /// <summary>
        /// Sends a query-string request and reports through the callbacks. token pairs the access
        /// token (Item1) with the refresh token (Item2). timeout is in milliseconds, and only
        /// values above zero replace the HttpWebRequest default. A 401 on a call that has a token
        /// renews the access token and replays the call. A VendorSendPing timeout backs off the
        /// ping interval instead of calling failure from the timeout branch.
        /// </summary>
        internal static void Request(Api api, Dictionary<string, string> parameters, OnSuccess success, OnFailuare failuare, Tuple<string, string> token = null, int timeout = -1)
        {
            try
            {
                // Locks on the failure delegate instance: concurrent calls passing the same
                // callback object run one at a time, while calls with different callbacks are not
                // ordered against each other. The catch block lies outside the lock, so the token
                // renewal and replay run without holding it.
                lock (failuare)
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    string processedUrl = GetUrl(api);
                    string url = processedUrl;

                    // A URL containing 'job?job' already has its query string, so no '?' is added
                    // and each parameter is appended as '&key=value'. Any other URL gets '?'
                    // first: a URL ending in /ping with parameters {x:1, y:2} becomes
                    // /ping?&x=1&y=2. With null parameters such a URL ends in a bare '?'.
                    if (!url.Contains("job?job"))
                    {
                        url = processedUrl + "?";
                    }
                    if (parameters != null)
                    {
                        url = parameters.Aggregate(url, (current, item) => current + string.Format("&{0}={1}", item.Key, item.Value));
                    }
                    var webRequest = (HttpWebRequest)WebRequest.Create(url);
                    // Created lazily here and shared with every later request so session cookies
                    // persist across calls.
                    if (Container == null)
                        Container = new CookieContainer();
                    webRequest.CookieContainer = Container;

                    // The bearer header is added only for 'job?job' URLs. For other apis a passed
                    // token is not sent with this request, though it is still used for renewal if
                    // the call fails with 401.
                    if (token != null && url.Contains("job?job"))
                    {
                        webRequest.Headers.Add("Authorization", "Bearer " + token.Item1);
                    }

                    if (timeout > 0)
                        webRequest.Timeout = timeout;

                    webRequest.Method = GetMethod(api);

                    string json;
                    // GetResponse throws a WebException for non-success HTTP statuses, timeouts
                    // and connection errors, so those leave through the catch below rather than
                    // through the status check.
                    using (WebResponse response = webRequest.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            json = sr.ReadToEnd();
                        }
                    }

                    // A parse error here is not a WebException, so the catch below does not handle
                    // it and it reaches the caller.
                    dynamic data = JObject.Parse(json);

                    if (bool.Parse(data.status))
                    {
                        SuccessResponse result = new SuccessResponse(data);
                        success(result);
                        // A successful ping after one or more ping timeouts ends the back-off. For
                        // example, with PingInterval 30000 and two timeouts, the status interval
                        // stood at 90000 and is set back to 30000 here. The reset runs after
                        // success has returned.
                        if (_changePingInterval && api == Api.VendorSendPing)
                        {
                            _changePingInterval = false;
                            BaseInfo.PingStatusInterval = BaseInfo.PingInterval;
                        }
                    }
                    else
                    {
                        // A false status carries an error object, which is deserialized into
                        // HttpResponse; its code and message go through ErrorCodes.GetErrorMessage
                        // before reaching failure, with ShouldRetry left false.
                        HttpResponse httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        FailureResponse failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                        failuare(failureResponse);
                    }
                }
            }
            catch (WebException ex)
            {
                // A 401 is detected from the exception's message text, not from the response
                // status code.
                if (ex.Message.Contains("401"))
                {
                    // GetToken is called with no token by the renewal below. A 401 on such a call
                    // marks the stored token as expired and then continues into the generic
                    // handling.
                    if (api == Api.GetToken && token == null)
                    {
                        BaseInfo.ExpiredToken = true;
                    }
                    else if (token != null)
                    {
                        _lastApi = api;
                        _lastFailure = failuare;
                        _lastSuccess = success;
                        _lastParameters = parameters;

                        Dictionary<string, string> param = new Dictionary<string, string>();
                        // Item2 is the refresh token. A 401 on a call made without a token skips
                        // renewal and is reported as a failure below.
                        param.Add("refresh_token", token.Item2);

                        // Renewal is a nested synchronous Request for GetToken with no token, so a
                        // 401 there takes the ExpiredToken branch instead of renewing again. On
                        // success, the new access token is read from data.token in the response.
                        // The saved call is replayed with it and the unchanged refresh token, and
                        // BaseInfo.Token is updated only after that replay returns.
                        Request(Api.GetToken, param, response =>
                        {
                            // Re-parses the response from its string form so the nested data.token
                            // path can be read dynamically.
                            dynamic data = JObject.Parse(response.Data.ToString());
                            var token_value = data.data.token.ToString();
                            Tuple<string, string> tuple = new Tuple<string, string>(token_value, token.Item2);
                            // The replay reads the static fields, not this call's arguments, so it
                            // repeats whichever call was stored most recently.
                            Request(_lastApi, _lastParameters, _lastSuccess, _lastFailure, tuple);
                            BaseInfo.Token = token_value;
                        }, response =>
                        {
                            // A failed renewal is reported to the caller's failure callback.
                            failuare(response);
                        });
                        // Returning skips the generic handling, so the caller's callbacks run only
                        // from the replay or from a failed renewal.
                        return;
                    }
                }
                // A 401 that started a renewal returns above. Any other 401 falls through to the
                // response parsing below and can reach the failure callback. ShouldRetry is true
                // for every transport-level failure built in this handler.
                HttpResponse httpResponse = new HttpResponse { Message = "خطا در برقراری ارتباط با سرور", Code = -1 };
                // This default code -1 failure, with ShouldRetry true, is what reaches failure
                // when the error body cannot be parsed or one of the connection messages below
                // matches.
                FailureResponse failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);
                // Builds the parameter list for the log as ' key:value' pairs, with the
                // refresh_token value written as *** so this log line does not contain it.
                string paramsForPrint = "";
                if (parameters != null && parameters.Count > 0)
                    foreach (var item in parameters)
                    {
                        paramsForPrint = paramsForPrint + " " + item.Key + ":" + (item.Key == "refresh_token" ? "***" : item.Value);
                    }
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, string.Format($"Api: {api}") + string.Format($" Parameters: {paramsForPrint}"));

                // On a timeout, ping calls are not reported. Each timed-out VendorSendPing adds
                // 60000 to PingStatusInterval, so three in a row add 180000, until a successful
                // ping restores it. Any other api gets a code 504 failure with ShouldRetry true.
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    if (api == Api.VendorSendPing)
                    {
                        _changePingInterval = true;
                        BaseInfo.PingStatusInterval += 60000;
                    }
                    else
                    {
                        httpResponse.Message = "تایم اوت در برقراری ارتباط با سرور";
                        httpResponse.Code = 504;
                        failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);
                        failuare(failureResponse);
                    }
                }

                // When the server sent an error response, its body is read and its error object
                // decoded, and the failure carries the server's code through
                // ErrorCodes.GetErrorMessage. If reading or parsing fails, the default code -1
                // failure is sent instead. Both paths return, so the message checks below run only
                // when there was no response.
                if (ex.Response != null)
                {
                    try
                    {
                        string response = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();

                        // Ping error bodies are not logged at info level; every other api logs the
                        // raw body.
                        if (api != Api.VendorSendPing)
                        {
                            logger.Info("ex.Response: " + response);
                        }

                        dynamic data = JObject.Parse(response);
                        httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        logger.Fatal(ex, string.Format($"Error Code: {httpResponse.Code} Error Message: {httpResponse.Message} Api:{api}"));
                        failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message), true);
                        failuare(failureResponse);
                        return;
                    }
                    catch
                    {
                        failuare(failureResponse);
                        return;
                    }
                }

                // Without a response, failure is called here only for these four connection-level
                // messages, three matched by exact text and the name-resolution one by substring.
                // Other cases are only logged, beyond what the timeout branch above already
                // reported.
                if (ex.Message == "The underlying connection was closed: The connection was closed unexpectedly." ||
                    ex.Message == "Unable to connect to the remote server" ||
                    ex.Message == "The underlying connection was closed: A connection that was expected to be kept alive was closed by the server." ||
                    ex.Message.Contains("The remote name could not be resolved"))
                {
                    failuare(failureResponse);
                }

                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Posts one file plus form fields as multipart/form-data and reports through the
        /// callbacks. Each entry in parameters is written as its own part, followed by the file
        /// part named paramName and then the closing boundary. It also catches any other Exception,
        /// so a missing file or an unparseable response ends in failure too.
        /// </summary>
        internal static void UploadRequest(Api api, NameValueCollection parameters, string fileAddress, string paramName, string contentType, OnSuccess success, OnFailuare failuare)
        {
            try
            {
                // The boundary is a run of dashes followed by the current tick count in lowercase
                // hexadecimal, so it differs between calls.
                string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("xx");
                // Each part opens with CRLF, '--', the boundary and CRLF; the closing trailer
                // below adds '--' after the boundary.
                byte[] boundarybytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "\r\n");

                var wr = (HttpWebRequest)WebRequest.Create(GetUrl(api));
                // Container is assigned as it stands; this method does not create it.
                wr.CookieContainer = Container;
                wr.ContentType = "multipart/form-data; boundary=" + boundary;
                wr.Method = GetMethod(api);
                wr.KeepAlive = true;
                // Sends the process user's default credentials if the server asks for
                // authentication.
                wr.Credentials = CredentialCache.DefaultCredentials;

                Stream rs = wr.GetRequestStream();

                // Each field becomes a part with a Content-Disposition header, a blank line and
                // the value, encoded as UTF-8.
                foreach (string key in parameters.Keys)
                {
                    rs.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", key, parameters[key]);
                    byte[] formitembytes = Encoding.UTF8.GetBytes(formitem);
                    rs.Write(formitembytes, 0, formitembytes.Length);
                }
                rs.Write(boundarybytes, 0, boundarybytes.Length);

                // The filename sent is fileAddress exactly as passed, any directory part included,
                // and its type is contentType.
                string headerTemplate = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n", paramName, fileAddress, contentType);
                byte[] headerbytes = Encoding.UTF8.GetBytes(headerTemplate);
                rs.Write(headerbytes, 0, headerbytes.Length);

                FileStream fileStream = new FileStream(fileAddress, FileMode.Open, FileAccess.Read);
                // The buffer holds the whole file, so the loop usually ends after one read; it
                // still loops because Read may return fewer bytes than asked.
                byte[] buffer = new byte[fileStream.Length];
                int bytesRead = 0;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    rs.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();

                // The trailer ends the multipart body, and the request stream is closed before
                // GetResponse so the full body has been written when the response is awaited.
                byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                rs.Write(trailer, 0, trailer.Length);
                rs.Close();
                string result;
                using (WebResponse response = wr.GetResponse())
                {
                    using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        result = sr.ReadToEnd();
                    }
                }

                dynamic data = JObject.Parse(result);

                // Same status check as Request: true passes the whole parsed body to success,
                // while false decodes the error object for failure with ShouldRetry false.
                if (bool.Parse(data.status))
                {
                    SuccessResponse successResponse = new SuccessResponse(data);
                    success(successResponse);
                }
                else
                {
                    HttpResponse httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                    FailureResponse failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                    failuare(failureResponse);
                }
            }
            catch (WebException ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();

                // An unparseable error body is reported as the generic connection failure.
                if (ex.Response != null)
                {
                    try
                    {
                        string response = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                        dynamic data = JObject.Parse(response);
                        // The server's error object supplies the code and message; unlike the
                        // other WebException handlers, ShouldRetry stays false here.
                        HttpResponse httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        logger.Fatal(ex, string.Format($"Error Code: {httpResponse.Code} Error Message: {httpResponse.Message} Api:{api}"));
                        FailureResponse failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                        failuare(failureResponse);
                    }
                    catch
                    {
                        failuare(new FailureResponse(-1, "خطا در برقراری ارتباط با سرور"));
                    }
                }
                else if (ex.Message == "The underlying connection was closed: The connection was closed unexpectedly." ||
                    ex.Message == "Unable to connect to the remote server" ||
                    ex.Message == "The underlying connection was closed: A connection that was expected to be kept alive was closed by the server." ||
                    ex.Message.Contains("The remote name could not be resolved"))
                {
                    // With no response, only these connection messages produce a code -1 failure;
                    // any other WebException without a response is only logged and neither
                    // callback runs.
                    HttpResponse httpResponse = new HttpResponse { Message = "خطا در برقراری ارتباط با سرور", Code = -1 };
                    FailureResponse failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message);
                    failuare(failureResponse);
                }

                logger.Error(ex, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception, such as an IO error opening the file or a JSON parse error,
                // is logged and reported as code -1 with the exception's own message.
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, ex.Message);
                failuare(new FailureResponse(-1, ex.Message));
            }
        }
        #endregion

        #region PayBack1
        /// <summary>
        /// Sends parameters as a raw JSON request body with the api's verb and reports through the
        /// callbacks. It adds no authorization header, no timeout and no token renewal. Its error
        /// handling matches Request's without the timeout and ping branches.
        /// </summary>
        internal static void RequestBody(Api api, string parameters, OnSuccess success, OnFailuare failuare)
        {
            try
            {
                lock (failuare)
                {
                    var webRequest = (HttpWebRequest)WebRequest.Create(GetUrl(api));
                    webRequest.CookieContainer = Container;
                    webRequest.ContentType = "application/json";
                    webRequest.Method = GetMethod(api);

                    // The body is written with StreamWriter's default UTF-8 encoding, and the
                    // stream is closed before GetResponse, which completes the request.
                    using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                    {
                        streamWriter.Write(parameters);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }

                    string json;
                    using (WebResponse response = webRequest.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            json = sr.ReadToEnd();
                        }
                    }

                    dynamic data = JObject.Parse(json);

                    // Success here is decided by comparing status with the string "true" rather
                    // than parsing it with bool.Parse as Request does.
                    if (data.status == "true")
                    {
                        SuccessResponse result = new SuccessResponse(data);
                        success(result);
                    }
                    else
                    {
                        HttpResponse httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        FailureResponse failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                        failuare(failureResponse);
                    }
                }
            }
            catch (WebException ex)
            {
                // Default code -1 failure with ShouldRetry true, used when no usable error body
                // arrives.
                HttpResponse httpResponse = new HttpResponse { Message = "خطا در برقراری ارتباط با سرور", Code = -1 };
                FailureResponse failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);

                Logger logger = LogManager.GetCurrentClassLogger();
                // Logs the whole parameters string, that is the full JSON body, alongside the api.
                logger.Error(ex, string.Format($"Api: {api}") + string.Format($" Parameters: {parameters}"));

                // A parseable error object in the error body gives the server's code with
                // ShouldRetry true; anything else falls back to the default failure. Both branches
                // return.
                if (ex.Response != null)
                {
                    try
                    {
                        string response = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();

                        logger.Info("ex.Response: " + response);

                        dynamic data = JObject.Parse(response);
                        httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        logger.Fatal(ex, string.Format($"Error Code: {httpResponse.Code} Error Message: {httpResponse.Message} Api:{api}"));
                        failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message), true);
                        failuare(failureResponse);
                        return;
                    }
                    catch
                    {
                        failuare(failureResponse);
                        return;
                    }
                }

                // With no response, only these connection messages call failure; any other case is
                // only logged.
                if (ex.Message == "The underlying connection was closed: The connection was closed unexpectedly." ||
                    ex.Message == "Unable to connect to the remote server" ||
                    ex.Message == "The underlying connection was closed: A connection that was expected to be kept alive was closed by the server." ||
                    ex.Message.Contains("The remote name could not be resolved"))
                {
                    failuare(failureResponse);
                }

                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region Oauth
        /// <summary>
        /// Posts parameters form-url-encoded to a fixed token endpoint using a new HttpClient. It
        /// returns a tuple instead of calling callbacks: (true, access_token) on a success status.
        /// Otherwise it returns (false, text), where text starts with a numeric code and a space;
        /// for example, a 400 with body B gives (false, "400 B").
        /// </summary>
        internal static async Task<Tuple<bool,string>> OauthRequest(Dictionary<string, string> parameters)
        {
            try
            {
                var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, "https://staging-auth.vendor.example/token");
                request.Content = new FormUrlEncodedContent(parameters);
                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    // EnsureSuccessStatusCode cannot throw here because IsSuccessStatusCode was
                    // just checked.
                    response.EnsureSuccessStatusCode();
                    var value = await response.Content.ReadAsStringAsync();
                    var obj = JObject.Parse(value);
                    // A body without an access_token field yields a null token alongside the true
                    // flag.
                    var result = (string)obj["access_token"];
                    return new Tuple<bool, string>(true, result);
                }
                else
                {
                    // The failure body is read through .Result, which blocks this thread until the
                    // body arrives instead of awaiting it.
                    var result = response.Content.ReadAsStringAsync().Result;
                    return new Tuple<bool, string>(false, ((int)response.StatusCode) + " " + result);
                }
            }
            catch (WebException ex)
            {
                // Starts from a code -1 connection-error tuple; a parseable error body replaces it
                // with the server's code and message plus an ' OauthToken' suffix.
                Tuple<bool, string> tuple = new Tuple<bool, string>(false, "");
                HttpResponse httpResponse = new HttpResponse { Message = "خطا در برقراری ارتباط با سرور", Code = -1 };
                FailureResponse failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);
                tuple = new Tuple<bool, string>(false, httpResponse.Code + " " + ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, "Api: OauthToken" + string.Format($" Parameters: {parameters}"));

                if (ex.Response != null)
                {
                    try
                    {
                        string response = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                        logger.Info("ex.Response: " + response);
                        dynamic data = JObject.Parse(response);
                        httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        logger.Fatal(ex, string.Format($"Error Code: {httpResponse.Code} Error Message: {httpResponse.Message} OauthToken"));
                        tuple = new Tuple<bool, string>(false, httpResponse.Code + " " + ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message) + " OauthToken");
                        return tuple;
                    }
                    catch
                    {
                        return tuple;
                    }
                }

                logger.Error(ex, ex.Message);
                return tuple;
            }
            catch (HttpRequestException ex)
            {
                // HttpClient transport failures arrive as HttpRequestException and are returned as
                // a code -1 tuple carrying the ErrorCodes message for the connection error.
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, "Api: OauthToken " + ex.Message);
                return new Tuple<bool, string>(false, "-1 " + ErrorCodes.GetErrorMessage(-1, "خطا در برقراری ارتباط با سرور"));
            }
        }
        #endregion

        #region telrotecE
        /// <summary>
        /// Sends a query-string request with an optional bearer token. Unlike Request, the token is
        /// a plain access token sent whenever it is non-null, and '?' is added only when parameters
        /// is non-null. There is also no 401 renewal, and a timeout reports a 504 failure for every
        /// api, VendorSendPing included.
        /// </summary>
        internal static void ExpressRequest(Api api, Dictionary<string, string> parameters, OnSuccess success, OnFailuare failuare, string token = null, int timeout = -1)
        {
            try
            {
                lock (failuare)
                {
                    string processedUrl = GetUrl(api);
                    string url = processedUrl;
                    // With null parameters the URL is used unchanged; otherwise it gets '?' and
                    // then '&key=value' per pair, so {a:1} gives '...?&a=1'.
                    if (parameters != null)
                    {
                        url = processedUrl + "?";
                        url = parameters.Aggregate(url, (current, item) => current + string.Format("&{0}={1}", item.Key, item.Value));
                    }
                    var webRequest = (HttpWebRequest)WebRequest.Create(url);
                    if (Container == null)
                        Container = new CookieContainer();
                    webRequest.CookieContainer = Container;

                    if (token != null)
                    {
                        webRequest.Headers.Add("Authorization", "Bearer " + token);
                    }

                    if (timeout > 0)
                        webRequest.Timeout = timeout;
                    webRequest.Method = GetMethod(api);

                    string json;
                    using (WebResponse response = webRequest.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            json = sr.ReadToEnd();
                        }
                    }

                    dynamic data = JObject.Parse(json);

                    // status is converted to text before bool.Parse, so a JSON true and the string
                    // "true" both count as success, in any letter case.
                    if (bool.Parse(data.status.ToString()))
                    {
                        SuccessResponse result = new SuccessResponse(data);
                        success(result);
                    }
                    else
                    {
                        HttpResponse httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        FailureResponse failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                        failuare(failureResponse);
                    }
                }
            }
            catch (WebException ex)
            {
                HttpResponse httpResponse = new HttpResponse { Message = "خطا در برقراری ارتباط با سرور", Code = -1 };
                FailureResponse failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);
                // Parameters are logged as ' key:value' pairs with no value masked.
                string paramsForPrint = "";
                if (parameters != null && parameters.Count > 0)
                    foreach (var item in parameters)
                    {
                        paramsForPrint = paramsForPrint + " " + item.Key + ":" + item.Value;
                    }
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, string.Format($"Api: {api}") + string.Format($" Parameters: {paramsForPrint}"));

                // A timeout reports a code 504 failure with ShouldRetry true, and handling then
                // continues to the response checks below.
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    httpResponse.Message = "تایم اوت در برقراری ارتباط با سرور";
                    httpResponse.Code = 504;
                    failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);
                    failuare(failureResponse);
                }

                // Error bodies follow the same decode-or-default path as Request, and both
                // branches return.
                if (ex.Response != null)
                {
                    try
                    {
                        string response = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                        if (api != Api.VendorSendPing)
                        {
                            logger.Info("ex.Response: " + response);
                        }
                        dynamic data = JObject.Parse(response);
                        httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        logger.Fatal(ex, string.Format($"Error Code: {httpResponse.Code} Error Message: {httpResponse.Message} Api:{api}"));
                        failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message), true);
                        failuare(failureResponse);
                        return;
                    }
                    catch
                    {
                        failuare(failureResponse);
                        return;
                    }
                }

                // With no response, only these four connection messages call failure; any other
                // case is only logged.
                if (ex.Message == "The underlying connection was closed: The connection was closed unexpectedly." ||
                    ex.Message == "Unable to connect to the remote server" ||
                    ex.Message == "The underlying connection was closed: A connection that was expected to be kept alive was closed by the server." ||
                    ex.Message.Contains("The remote name could not be resolved"))
                {
                    failuare(failureResponse);
                }

                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// JSON-body counterpart of ExpressRequest: it writes parameters as the request body and
        /// adds a bearer header when token is non-null. There is no timeout setting and no renewal,
        /// and status and error handling match RequestBody's.
        /// </summary>
        internal static void ExpressRequestBody(Api api, string parameters, OnSuccess success, OnFailuare failuare, string token)
        {
            try
            {
                lock (failuare)
                {
                    var webRequest = (HttpWebRequest)WebRequest.Create(GetUrl(api));
                    webRequest.CookieContainer = Container;
                    webRequest.ContentType = "application/json";
                    webRequest.Method = GetMethod(api);

                    if (token != null)
                    {
                        webRequest.Headers.Add("Authorization", "Bearer " + token);
                    }

                    using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                    {
                        streamWriter.Write(parameters);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }

                    string json;
                    using (WebResponse response = webRequest.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            json = sr.ReadToEnd();
                        }
                    }

                    dynamic data = JObject.Parse(json);

                    // Compares status with the string "true", as RequestBody does.
                    if (data.status == "true")
                    {
                        SuccessResponse result = new SuccessResponse(data);
                        success(result);
                    }
                    else
                    {
                        HttpResponse httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        FailureResponse failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message));
                        failuare(failureResponse);
                    }
                }
            }
            catch (WebException ex)
            {
                HttpResponse httpResponse = new HttpResponse { Message = "خطا در برقراری ارتباط با سرور", Code = -1 };
                FailureResponse failureResponse = new FailureResponse(httpResponse.Code, httpResponse.Message, true);

                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, string.Format($"Api: {api}") + string.Format($" Parameters: {parameters}"));

                // As in RequestBody, a parseable error object gives the server's code with
                // ShouldRetry true and anything else gives the default failure; both branches
                // return.
                if (ex.Response != null)
                {
                    try
                    {
                        string response = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();

                        logger.Info("ex.Response: " + response);

                        dynamic data = JObject.Parse(response);
                        httpResponse = JsonConvert.DeserializeObject<HttpResponse>(data.error.ToString());
                        logger.Fatal(ex, string.Format($"Error Code: {httpResponse.Code} Error Message: {httpResponse.Message} Api:{api}"));
                        failureResponse = new FailureResponse(httpResponse.Code, ErrorCodes.GetErrorMessage(httpResponse.Code, httpResponse.Message), true);
                        failuare(failureResponse);
                        return;
                    }
                    catch
                    {
                        failuare(failureResponse);
                        return;
                    }
                }

                if (ex.Message == "The underlying connection was closed: The connection was closed unexpectedly." ||
                    ex.Message == "Unable to connect to the remote server" ||
                    ex.Message == "The underlying connection was closed: A connection that was expected to be kept alive was closed by the server." ||
                    ex.Message.Contains("The remote name could not be resolved"))
                {
                    failuare(failureResponse);
                }

                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region Map
        /// <summary>
        /// Sends a query-string request to a map service with a fixed x-api-key header and no
        /// bearer token. It reports only through success, and only for Api.ExpressReverse; for any
        /// other api the parsed body is dropped. failure is never called here.
        /// </summary>
        internal static void MapRequest(Api api, Dictionary<string, string> parameters, OnSuccess success, OnFailuare failuare)
        {
            try
            {
                lock (failuare)
                {
                    string processedUrl = GetUrl(api);
                    string url = processedUrl;
                    if (parameters != null)
                    {
                        url = processedUrl + "?";
                        url = parameters.Aggregate(url, (current, item) => current + string.Format("&{0}={1}", item.Key, item.Value));
                    }
                    var webRequest = (HttpWebRequest)WebRequest.Create(url);
                    if (Container == null)
                        Container = new CookieContainer();
                    webRequest.CookieContainer = Container;
                    webRequest.Headers.Add("x-api-key", "YOUR_MAP_API_KEY");
                    webRequest.Method = GetMethod(api);

                    string json;
                    using (WebResponse response = webRequest.GetResponse())
                    {
                        using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            json = sr.ReadToEnd();
                        }
                    }

                    dynamic data = JObject.Parse(json);
                    // No status check is made; for ExpressReverse the whole parsed body goes to
                    // success.
                    if (api == Api.ExpressReverse)
                    {
                        SuccessResponse result = new SuccessResponse(data);
                        success(result);
                    }
                }
            }
            catch (WebException ex)
            {
                // Transport errors are only logged, so the caller hears nothing through either
                // callback.
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, ex.Message);
            }
        }
        #endregion
    }
}
