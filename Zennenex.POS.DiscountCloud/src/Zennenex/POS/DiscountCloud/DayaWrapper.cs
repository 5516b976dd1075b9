/*
 * Signs in to a remote discount service with a password grant, then reads a customer's credit for
 * the configured branch. GetCredit calls GetToken on every invocation, so no token is kept between
 * calls, and both methods block on their HTTP tasks. Failures do not escape either method:
 * GetToken answers an empty string, and GetCredit answers false with a message in its error
 * output.
 */
using Newtonsoft.Json;
using Zennenex.POS.DiscountCloud.Model;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;

namespace Zennenex.POS.DiscountCloud
{
    public static class DayaWrapper
    {
        private const string _host = "https://homa.dayaclub.com/";
        /// <summary>
        /// Returns the access_token field of the JSON reply. It returns an empty string on a
        /// non-success status or on any exception, which is logged. A null user name or password is
        /// sent as an empty value, and both are escaped so characters such as &amp; or = stay
        /// inside their own form fields.
        /// </summary>
        public static string GetToken(string userName,string password)
        {
            try
            {
                using (var httpClientHandler = new System.Net.Http.WinHttpHandler())
                {
                    using (var httpClient = new HttpClient(httpClientHandler))
                    {
                        var requestMessage = new HttpRequestMessage
                        {
                            Method = HttpMethod.Get,
                            RequestUri = new Uri("https://homa.dayaclub.com//api/token"),
                            Content = new StringContent($"grant_type=password&username={Uri.EscapeDataString(userName ?? "")}&password={Uri.EscapeDataString(password ?? "")}", Encoding.UTF8, "application/x-www-form-urlencoded")
                        };

                        var response = httpClient.SendAsync(requestMessage).Result;
                        if (!response.IsSuccessStatusCode)
                        {
                            return "";
                        }
                        else
                        {
                            var responseString = response.Content.ReadAsStringAsync().Result;
                            return JsonConvert.DeserializeObject<DayaLogin>(responseString).access_token;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return "";
            }            
        }
        /// <summary>
        /// Returns true and sets result only when the token is obtained, the HTTP status is a
        /// success and the reply's Succeeded flag is set. Otherwise result stays null and error
        /// holds a message.
        /// </summary>
        public static bool GetCredit(string phone, out DayaDiscount result, out string error)
        {
            error = "";
            result = null;
            try
            {
                // An empty token means sign-in failed, so no credit request is made.
                var token = GetToken(CurrentSettings.OnlineDiscountUserName, CurrentSettings.OnlineDiscountPassword);
                if (string.IsNullOrEmpty(token))
                {
                    error = "خطای احراز هویت";
                    return false;
                }

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    httpClient.BaseAddress = new Uri(_host);
                    // The phone and the branch GUID setting are placed in the request path as
                    // segments.
                    var response = httpClient.GetAsync($"/api/v1/customers/" + phone + "/office/" + CurrentSettings.OnlineDiscountBranchGuid).Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        error = "خطایی در هنگام دریافت اطلاعات رخ داده است";
                        return false;
                    }

                    var responseStatus = response.Content.ReadAsAsync<DayaResponse>().Result;

                    if (!responseStatus.Succeeded)
                    {
                        // Shows the Description of the first error the server reports; a null or
                        // empty Errors list gives a generic unknown-error message instead.
                        error = responseStatus.Errors != null && responseStatus.Errors.Count > 0 ? responseStatus.Errors[0].Description : "خطای ناشناخته";
                        return false;
                    }

                    result = responseStatus.Payload;
                    return true;
                }


            }
            catch (Exception ex)
            {
                error = "خطایی در هنگام دریافت اطلاعات رخ داده است";
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
