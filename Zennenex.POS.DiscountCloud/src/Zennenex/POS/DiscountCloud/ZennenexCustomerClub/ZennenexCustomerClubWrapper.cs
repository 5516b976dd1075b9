/*
 * Talks to a customer-club web service at the configured base URL: it registers a restaurant,
 * looks up a discount code against an order total, and marks a code as used. The two discount
 * calls first check that the URL, user name and password settings are present. They then get a
 * bearer token from GetToken, which reuses the one cached in the static dictionary and fetches a
 * new one through FetchNewToken once the cached one is older than 23 hours. Each public method
 * catches every exception, logs it and turns it into a failed result or false.
 */
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;

namespace Zennenex.POS.DiscountCloud.ZennenexCustomerClub
{
    public static class ZennenexCustomerClubWrapper
    {
        /// <summary>
        /// Holds at most one entry, the fetch time mapped to the token. Single() below depends on
        /// that. GetToken locks the dictionary so concurrent callers do not race.
        /// </summary>
        private static Dictionary<DateTime, string> _token;

        static ZennenexCustomerClubWrapper()
        {
            _token = new Dictionary<DateTime, string>();
        }

        /// <summary>
        /// Rejects a null request, an empty lock id, name or management phone, and any phone that
        /// is not exactly 11 characters long. The thrown exception is caught below, so the caller
        /// receives its message as ErrorMessage. No token is sent with this request.
        /// </summary>
        public async static Task<ZennenexClubResultDto<ZennenexClubNewRestaurant>> CreateRestaurant(ZennenexClubNewRestaurant newRestaurant)
        {
            try
            {
                if (newRestaurant == null || string.IsNullOrEmpty(newRestaurant.CustomerLockId) || string.IsNullOrEmpty(newRestaurant.Name) || string.IsNullOrEmpty(newRestaurant.ManagementPhone) || newRestaurant.ManagementPhone.Length != 11)
                {
                    throw new Exception("لطفا اطلاعات را کامل وارد نمایید");
                }
                using (var client = new HttpClient())
                {         
                   client.Timeout = TimeSpan.FromMinutes(5);
                    client.BaseAddress = new Uri(CurrentSettings.CustomerClubURL);
                    var response = await client.PostAsJsonAsync("/api/Restaurant/CreateNewRestaurant", newRestaurant);
                    // The body is read before the status is checked. A failed status whose body
                    // still parses therefore returns the server's ErrorMessage, and a null DTO is
                    // turned into an exception and reported through the catch.
                    var data = response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubNewRestaurant>>().Result;
                    if (data==null)
                    {
                        throw new Exception("The response ResultDto is null");
                    }
                    if (response.IsSuccessStatusCode && data.IsSuccessfull)
                    {
                       
                        return data;
                    }
                    // Both a success status with IsSuccessfull false and a failure status end up
                    // here. A generic connection message is used when the server gave none.
                    return new ZennenexClubResultDto<ZennenexClubNewRestaurant> { IsSuccessfull = false, ErrorMessage = !string.IsNullOrEmpty(data?.ErrorMessage) ? data?.ErrorMessage : "خطایی در هنگام ارتباط رخ داده است" };
                }
               
            }

            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return new ZennenexClubResultDto<ZennenexClubNewRestaurant> { IsSuccessfull = false, ErrorMessage = ex.Message };
            }
            
        }

        /// <summary>
        /// Returns the server's DTO unchanged only on a success status with IsSuccessfull set.
        /// Every other outcome, including missing settings or an empty token, produces a new DTO
        /// with IsSuccessfull false and a message.
        /// </summary>
        public async static Task<ZennenexClubResultDto<ZennenexClubDiscountResultDto>> GetDiscount(string discountCode, int totalPrice)
        {
            try
            {
                if (string.IsNullOrEmpty(CurrentSettings.CustomerClubURL) || string.IsNullOrEmpty(CurrentSettings.CustomerClubUserName) || string.IsNullOrEmpty(CurrentSettings.CustomerClubPassword))
                {
                    throw new Exception("لطفا تنظیمات باشگاه مشتریان را در تنظیمات یکپارچه وارد نمایید");
                }
                // GetToken runs synchronously and may block on a login request when the cached
                // token is missing or stale.
                var token = GetToken();
                if (string.IsNullOrEmpty(token))
                {
                     throw new Exception("توکن نامعتبر می باشد");
                }
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromMinutes(5);
                    client.BaseAddress = new Uri(CurrentSettings.CustomerClubURL);
                    // Default headers are cleared first so that only the JSON Accept header and
                    // the bearer token go with the request.
                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    // discountCode and totalPrice are placed in the query string exactly as given.
                    HttpResponseMessage response = await client.GetAsync($"/api/DiscountCode/GetDiscount?discountCode={discountCode}&totalPrice={totalPrice}");
                    ZennenexClubResultDto<ZennenexClubDiscountResultDto> data = await response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubDiscountResultDto>>();
                    if (data == null)
                    {
                        throw new Exception("The response ResultDto is null");
                    }
                    if (response.IsSuccessStatusCode && data.IsSuccessfull)
                    {
                        return data;
                    }
                    return new ZennenexClubResultDto<ZennenexClubDiscountResultDto> { IsSuccessfull = false, ErrorMessage = !string.IsNullOrEmpty(data?.ErrorMessage) ? data?.ErrorMessage : "خطایی در هنگام ارتباط رخ داده است" };
                }
            }

            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return new ZennenexClubResultDto<ZennenexClubDiscountResultDto> { IsSuccessfull = false, ErrorMessage = ex.Message };
            }

        }

        /// <summary>
        /// Blocks until the call completes and reports only true or false. A failure's reason
        /// reaches the log only when an exception was thrown, not when the server answered with
        /// IsSuccessfull false.
        /// </summary>
        public static bool SetDiscountUsed(ZennenexClubSetDiscountUsedRequest discountUsedRequest)
        {
            try
            {
                if (string.IsNullOrEmpty(CurrentSettings.CustomerClubURL) || string.IsNullOrEmpty(CurrentSettings.CustomerClubUserName) || string.IsNullOrEmpty(CurrentSettings.CustomerClubPassword))
                {
                    throw new Exception("لطفا تنظیمات باشگاه مشتریان را در تنظیمات یکپارچه وارد نمایید");
                }
                var token = GetToken();
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("توکن نامعتبر می باشد");
                }
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromMinutes(5);
                    client.BaseAddress = new Uri(CurrentSettings.CustomerClubURL);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    var taskResponse = client.PostAsJsonAsync("/api/DiscountCode/SetDiscountUsed", discountUsedRequest);
                    taskResponse.Wait();
                    HttpResponseMessage response = taskResponse.Result;
                    var result = response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubDefaultReult>>().Result;
                    if (result == null)
                    {
                        throw new Exception("The response ResultDto is null");
                    }
                    if (response.IsSuccessStatusCode && result.IsSuccessfull)
                    {
                        
                        return true;
                    }
                    return false;
                }
            }



            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// The lock covers the whole check-and-refresh, so two callers cannot fetch at once or read
        /// the dictionary while it is being cleared. The token is refetched when the dictionary is
        /// empty or its timestamp is more than 23 hours old. For example, a token fetched at 08:00
        /// is still returned at 06:59 the next day but is refetched at 07:01.
        /// </summary>
        private static string GetToken()
        {
            // هر بیست و سه ساعت یکبار توکن جدید تولید کن
            lock (_token)
            if (_token.Count() == 0 || _token.Single().Key < DateTime.Now.AddHours(-23))
            {
                // Clearing before fetching means a failed or throwing fetch leaves the cache
                // empty, so the next call tries again rather than reusing the old token.
                _token.Clear();
                string str = FetchNewToken();
                if (string.IsNullOrEmpty(str))
                {
                    // Nothing is stored for an empty token, so the cache holds at most the single
                    // entry added below.
                    return "";
                }
                _token.Add(DateTime.Now, str);
                return str;
            }
            else
            {
                return _token.Single().Value;
            }
        }

        /// <summary>
        /// Signs in with the customer id, user name and password settings and returns the first
        /// result's token. It returns an empty string on a failure status or when IsSuccessfull is
        /// false. A null DTO, an empty Results list or a network error throws, and that exception
        /// passes through GetToken to the public caller's catch.
        /// </summary>
        private static string FetchNewToken()
        {
            string Token = "";
            using (var client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromMinutes(5);
                client.BaseAddress = new Uri(CurrentSettings.CustomerClubURL);
                var taskResponse = client.PostAsJsonAsync("/api/User/LoginByCredential", new LoginCredential { CustomerId = CurrentSettings.CustomerId,  UserName = CurrentSettings.CustomerClubUserName, Password = CurrentSettings.CustomerClubPassword });

                taskResponse.Wait();
                HttpResponseMessage response = taskResponse.Result;
                var result = response.Content.ReadAsAsync<ZennenexClubResultDto<ZennenexClubLoginToken>>().Result;
                if (result == null)
                {
                    throw new Exception("The response ResultDto is null");
                }
                if (response.IsSuccessStatusCode && result.IsSuccessfull)
                {
                    Token = result.Results.First().Token;
                }
            }
            return Token;
        }
    }
}
