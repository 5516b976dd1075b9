/*
 * Runs the customer club sync as a Windows service: a long-running task loops until stopped. Each
 * cycle it loads club settings, gets a bearer token, and posts product categories, invoices and
 * used discounts to the club web API. The matching local delete call runs only after the server
 * reports success, so failed uploads are retried in a later cycle. A counter and 15-second sleeps
 * space the cycles, and the token is cached for up to 23 hours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Zennenex.CustomerClub.WinService.DAL;
using Zennenex.CustomerClub.WinService.DTO;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.Utility;

namespace Zennenex.CustomerClub.WinService
{
    public partial class ZennenexCustomerClub : ServiceBase
    {
        #region Members
        /// <summary>
        /// Created unstarted in the constructor; OnStart starts it and OnStop waits for it.
        /// </summary>
        Task _task;
        /// <summary>
        /// Holds at most one entry: the token, keyed by the time it was fetched.
        /// </summary>
        Dictionary<DateTime, string> _token;
        /// <summary>
        /// Cleared by OnStop, or by DoWork when the club is disabled, and checked once per loop
        /// iteration.
        /// </summary>
        private bool _mustBeContinue = true;
        private int _waitForNextSend = 15000; // 15 seconds
        /// <summary>
        /// Starts at the control time so the first iteration syncs immediately.
        /// </summary>
        private int _counter = 16;
        /// <summary>
        /// Number of 15-second waits between syncs; at 16, a cycle repeats about every four minutes
        /// plus work time. FetchNewToken raises it to 2000, a little over eight hours, and sets it
        /// back to 16 after a successful login.
        /// </summary>
        private int _controlTime = 16;

        /// <summary>
        /// Reloaded from FetchSetting only while any value is empty or the club is disabled.
        /// </summary>
        private string _uri = "", _username = "", _password = "", _customerId = "";
        private bool _isCustomerClubEnabled = false;

        #endregion

        #region Ctors

        public ZennenexCustomerClub()
        {
            this.InitializeComponent();
            _token = new Dictionary<DateTime, string>();
            _task = new Task(() => DoWork(), TaskCreationOptions.LongRunning);
        }

        #endregion

        #region Overrides

        protected override void OnStart(string[] args)
        {
            _task.Start();
        }

        protected override void OnStop()
        {
            _mustBeContinue = false;
            // Can block through a 15-second sleep or an HTTP call lasting up to five minutes.
            _task.Wait();
        }

        #endregion

        #region Public Methods

        public void DebugMode()
        {
            // Starts the loop without the service control manager; the loop runs on the task's own
            // thread.
            this.OnStart(null);
        }

        #endregion

        #region Private Method

        private void DoWork()
        {
            while (_mustBeContinue)
            {
                try
                {
                    var msg = "";

                    if (_counter >= _controlTime)
                    {
                        if (!_isCustomerClubEnabled || string.IsNullOrEmpty(_uri) || string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password) || string.IsNullOrEmpty(_customerId))
                        {
                            _isCustomerClubEnabled = FetchSetting.IsCustomerClubEnabled();
                            _uri = FetchSetting.GetApiUri();
                            _username = FetchSetting.GetApiUsername();
                            _password = FetchSetting.GetApiPassword();
                            _customerId = FetchSetting.GetCustomerId();
                        }

                        if (!_isCustomerClubEnabled || string.IsNullOrEmpty(_uri) || string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password) || string.IsNullOrEmpty(_customerId))
                        {
                            // A disabled club ends the loop after this iteration. Missing API
                            // values only log an error and are retried next cycle.
                            if (!_isCustomerClubEnabled)
                                _mustBeContinue = false;

                            throw new Exception("تنظیمات باشگاه در تنظیمات یکپارچه ست نشده است");
                        }


                        // An empty token means login failed. The throw skips syncing, and the
                        // catch still advances the counter.
                        msg = GetToken();
                        if (string.IsNullOrEmpty(msg)) throw new Exception("توکن نامعتبر می باشد");

                        // Errors from any upload also reach the catch, so the cycle waits its full
                        // spacing before retrying.
                        SyncInfo(msg);
                    }
                    Sleep();
                }
                catch (Exception e)
                {
                    Utility.LogManager.Logger.SaveError(e, typeof(ZennenexCustomerClub), MethodBase.GetCurrentMethod());
                    Sleep();
                }
            }
        }

        private void Sleep()
        {
            try
            {
                // With _controlTime 16, a sync leaves the counter at 16, and this call moves it to
                // 17, which resets it to 0 without sleeping. The next 16 calls sleep 15 seconds
                // each, and when the counter reaches 16 DoWork syncs again.
                _counter++;
                if (_counter > _controlTime)
                    _counter = 0;
                else Thread.Sleep(_waitForNextSend);
            }
            catch (Exception e)
            {
                Utility.LogManager.Logger.SaveError(e, typeof(ZennenexCustomerClub), MethodBase.GetCurrentMethod());
            }
        }


        private void SyncInfo(string token)
        {
            // Any exception stops the remaining steps for this cycle.
            SendAllProductCategories(token);
            SendInvoicesWithRelatedEntities(token);
            SendUsedDiscountToProcess(token);
        }

        private void SendUsedDiscountToProcess(string token)
        {
            var datas = DiscountUsedService.GetDiscountUsedInfo();
            if (datas != null && datas.Count() == 0) return;

            foreach (var data in datas)
            {
                // Info holds five fields separated by "-**-". For example,
                // "120-**-45000-**-P-**-C1-**-2000" gives InvoiceId 120, TotalPrice 45000, Phone
                // "P", DiscountCode "C1" and UsedCredit 2000. Missing or non-numeric fields throw
                // and end this cycle's discount upload.
                var fields = data.Info.Split(new[] { "-**-" }, StringSplitOptions.None);
                var req = new ZennenexClubSetDiscountUsedRequest()
                {
                    InvoiceId = Convert.ToInt32(fields[0]),
                    TotalPrice = Convert.ToInt32(fields[1]),
                    Phone = fields[2],
                    DiscountCode = fields[3],
                    UsedCredit = Convert.ToInt32(fields[4])
                };


                using (HttpClient client = new HttpClient())
                {
                    // The requests use blocking waits, which hold only the loop's long-running
                    // task.
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.BaseAddress = new Uri(_uri);
                    client.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", token);

                    var responseTask = client.PostAsJsonAsync("/api/DiscountCode/SetDiscountUsed", req);
                    responseTask.Wait();

                    var response = responseTask.Result;

                    var result =
                        response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubDefaultReult>>().Result;
                    if (result == null) throw new Exception("The response ResultDto is null");

                    // A row is deleted only when both the HTTP status and the result body report
                    // success. Otherwise the throw leaves this row and the remaining ones for
                    // later.
                    if (response.IsSuccessStatusCode && result.IsSuccessfull)
                    {
                            DiscountUsedService.DeleteDiscountMessage(data.Id);
                    }
                    else
                    {
                        throw new Exception(
                            $"{response?.ReasonPhrase} - {response?.StatusCode} - {result.ErrorMessage}");
                    }
                }

                Thread.Sleep(20);
            }
        }

        private void SendAllProductCategories(string token)
        {
            var data = ProductCategoryService.GetProductCategories();

            if (data != null && data.Count() == 0) return;

            using (HttpClient client = new HttpClient())
            {
                client.Timeout = new TimeSpan(0, 5, 0);
                client.BaseAddress = new Uri(_uri);
                client.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", token);

                var responseTask = client.PostAsJsonAsync("/api/RestaurantSync/UpdateProductCategories", data);
                responseTask.Wait();

                var response = responseTask.Result;

                var result = response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubDefaultReult>>().Result;
                if (result == null) throw new Exception("The response SendAllProductCategories ResultDto is null");

                // On any failure the delete call is skipped and the next cycle sends again.
                if (response.IsSuccessStatusCode && result.IsSuccessfull)
                {
                    ProductCategoryService.DeleteProductCategoryMessages();
                }
                else
                {
                    throw new Exception(
                        $"{response?.ReasonPhrase} - {response?.StatusCode} - {result.ErrorMessage}");
                }
            }
        }

        private void SendInvoicesWithRelatedEntities(string token)
        {
            var data = InvoiceService.GetInvoiceWrapper();

            // No request is made when there is no wrapper or it contains no invoices.
            if (data == null || data?.InvoiceSyncDtos?.Count() == 0)  return;

            using (HttpClient client = new HttpClient())
            {
                client.Timeout = new TimeSpan(0, 5, 0);
                client.BaseAddress = new Uri(_uri);
                client.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", token);
                
                var responseTask = client.PostAsJsonAsync("/api/RestaurantSync/UpdateInvoices", data);
                responseTask.Wait();

                var response = responseTask.Result;

                var result = response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubDefaultReult>>().Result;
                if (result == null) throw new Exception("The response SendInvoicesWithRelatedEntities ResultDto is null");

                if (response.IsSuccessStatusCode && result.IsSuccessfull)
                {
                    InvoiceService.DeleteInvoiceMessages(data.InvoiceSyncDtos.Select(f=>f.Id));
                }
                else
                {
                    throw new Exception(
                        $"{response?.ReasonPhrase} - {response?.StatusCode} - {result.ErrorMessage}");
                }
            }
        }

        private string GetToken()
        {
            // Fetches a new token when nothing is cached or the cached token is over 23 hours old;
            // one fetched at 08:00 is reused through 07:00 the next day. Single works because the
            // dictionary never holds more than one entry.
            if (_token.Count() == 0 || _token.Single().Key < DateTime.Now.AddHours(-23))
            {
                // Cleared first, so a failed fetch leaves nothing cached and the next call
                // retries.
                _token.Clear();
                var token = FetchNewToken();
                if (!string.IsNullOrEmpty(token))
                {
                    _token.Add(DateTime.Now, token);
                    return token;
                }
            }
            else
                return _token.Single().Value;

            // DoWork treats this empty result as a failed login.
            return "";
        }

        private string FetchNewToken()
        {
            string token = "";

            using (HttpClient client = new HttpClient())
            {
                client.Timeout = new TimeSpan(0, 5, 0);
                client.BaseAddress = new Uri(_uri);

                var responseTask = client.PostAsJsonAsync("/api/User/LoginByCredential", new LoginCredential()
                {
                    CustomerId = _customerId,
                    UserName = _username,
                    Password = _password
                });
                responseTask.Wait();

                var response = responseTask.Result;

                var result = response.Content
                    .ReadAsAsync<ZennenexClubResultDto<ZennenexClubLoginToken>>().Result;
                if (result == null) throw new Exception("The response FetchNewToken ResultDto is null");

                if (response.IsSuccessStatusCode && result.IsSuccessfull)
                {
                    // Restores the normal cycle length after the longer one set below.
                    token = result.Results.First().Token;
                    _controlTime = 16;
                }
                else
                {
                    // An error containing "errorcode1" lengthens the cycle to 2000 waits. Other
                    // failures keep the current spacing and return an empty token.
                    if (result?.ErrorMessage?.Contains("errorcode1") ?? false)
                        _controlTime = 2000;
                }


            }

            return token;
        }
        #endregion

    }
}
