/*
 * Inquires about and applies discount codes against a web service whose base address comes from
 * the OnlineDiscountBranchGuid setting. GetCredit and SetCreditUsed sign in through SetToken only
 * when no token is held. Both send the same request body, built from the phone, member, invoice,
 * code and amount, and both block on the reply. They report the outcome as a bool with a message
 * in an error output and catch every exception.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zennenex.POS.DiscountCloud.Model;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;


namespace Zennenex.POS.DiscountCloud
{
    /// <summary>
    /// The token is cached in a static field and is cleared when the server answers 401
    /// Unauthorized, so the next call signs in again.
    /// </summary>
    public static class ZennenexWebsiteDiscountWrapper
    {
        /// <summary>
        /// An empty value means not signed in. GetCredit and SetCreditUsed check it before each
        /// request and reset it on a 401.
        /// </summary>
        static string _token = "";
        /// <summary>
        /// Posts the user name and password as a form to the base address plus /api/Auth/GetToken,
        /// and stores Access_Token on a 200 reply. Any other status returns false and leaves the
        /// previous value in place. Exceptions are not caught here, so the callers' try blocks
        /// handle them.
        /// </summary>
        public static bool SetToken()
        {

            string urlName = CurrentSettings.OnlineDiscountBranchGuid;
            // A trailing slash is dropped so that appending the path does not produce
            // "//api/Auth/GetToken".
            if (urlName[urlName.Length - 1] == '/') urlName = urlName.Remove(urlName.Length - 1);

            using (HttpClient client = new HttpClient())
            {
                var url = urlName + "/api/Auth/GetToken";
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    {"username", CurrentSettings.OnlineDiscountUserName},
                    {"password", CurrentSettings.OnlineDiscountPassword}
                });

                var result = client.PostAsync(url, content).Result;
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    var res = JsonConvert.DeserializeObject<ZennenexOnlineToken>(result.Content.ReadAsStringAsync().Result);
                    _token = res.Access_Token;
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        /// <summary>
        /// Returns true with totalCredit set from the server's DiscountAmount only when the status
        /// is a success and IsSuccess is true. In every other case totalCredit stays 0, and error
        /// holds a generic prefix followed directly by the exception message.
        /// </summary>
        public static bool GetCredit(string phone, int memberId, int invoiceId, string discountCode, int invoiceAmount, out string error, out int totalCredit)
        {
            error = "";
            totalCredit = 0;
            try
            {

                if (string.IsNullOrEmpty(_token))
                {
                    if (!SetToken())
                    {
                        error = "خطای احراز هویت";
                        return false;
                    }
                }

                RequestModelDiscountCode requestModelDiscountCode = new RequestModelDiscountCode()
                {
                    PhoneNumber = phone,
                    ForeignMemberId = memberId,
                    ForeignInvoiceId = invoiceId,
                    DiscountCode = discountCode,
                    TotalAmount = invoiceAmount
                };

                using (HttpClient client = new HttpClient())
                {
                    
                    client.BaseAddress = new Uri(CurrentSettings.OnlineDiscountBranchGuid);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                    var taskResponse = client.PostAsJsonAsync("/api/v1/DiscountCode/InquiryDiscountCode", requestModelDiscountCode);
                    taskResponse.Wait();
                    HttpResponseMessage response = taskResponse.Result;
                    // The token is cleared before the body is read, so the next call signs in
                    // again even if reading or the checks below throw. This call still fails.
                    if (response.StatusCode == HttpStatusCode.Unauthorized) _token = "";
                    var result = response.Content.ReadAsAsync<ZennenexWebsiteResult>().Result;

                    if (result == null)
                    {
                        throw new Exception("The response ZennenexWebsiteResult is null");
                    }
                    if (response.IsSuccessStatusCode)
                    {
                        if (!result.IsSuccess)
                            throw new Exception(result.Message);


                        // Convert.ToInt32 rounds a double to the nearest integer, sending halves
                        // to the even neighbour: 1500.5 gives 1500 and 1501.5 gives 1502.
                        totalCredit = Convert.ToInt32(result.Data.DiscountAmount);
                        return true;
                    }
                    else
                    {
                        throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                    }


                }
            }
            catch (Exception ex)
            {
                error = "خطایی در هنگام دریافت اطلاعات رخ داده است" + ex.Message;
                // The error is logged only when it has an inner exception with a message. Other
                // failures still reach the caller through error but are not logged.
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    LogManager.Logger.SaveError(ex, typeof(SmartWifiWrapper), MethodBase.GetCurrentMethod());
                }
                return false;
            }
        }
        /// <summary>
        /// Shape of the sign-in reply; only Access_Token is read.
        /// </summary>
        private class ZennenexOnlineToken
        {
            public string Access_Token { get; set; }

        }
        /// <summary>
        /// JSON body sent to both the inquiry endpoint and the apply endpoint.
        /// </summary>
        private class RequestModelDiscountCode
        {
            public string PhoneNumber { get; set; }
            public int ForeignMemberId { get; set; }
            public int ForeignInvoiceId { get; set; }
            public string DiscountCode { get; set; }
            public int TotalAmount { get; set; }

        }
        /// <summary>
        /// Reply envelope; Message becomes the exception text when IsSuccess is false.
        /// </summary>
        private class ZennenexWebsiteResult
        {
            public bool IsSuccess { get; set; }
            public string Message { get; set; }
            public ZennenexWebsiteResultDiscount Data { get; set; }



        }
        private class ZennenexWebsiteResultDiscount
        {
            public double DiscountAmount { get; set; }

        }
        /// <summary>
        /// Applies the code using the same request fields as GetCredit, but at the
        /// ApplyDiscountCode endpoint, and returns no amount. It returns true only on a success
        /// status with IsSuccess set.
        /// </summary>
        public static bool SetCreditUsed(string phone, int memberId, int invoiceId, string discountCode, int invoiceAmount,out string error)
        {
            error = "";
            try
            {

                if (string.IsNullOrEmpty(_token))
                {
                    if (!SetToken())
                    {
                        error = "خطای احراز هویت";
                        return false;
                    }
                }

                RequestModelDiscountCode requestModelDiscountCode = new RequestModelDiscountCode()
                {
                    PhoneNumber = phone,
                    ForeignMemberId = memberId,
                    ForeignInvoiceId = invoiceId,
                    DiscountCode = discountCode,
                    TotalAmount = invoiceAmount
                };

                using (HttpClient client = new HttpClient())
                {

                    client.BaseAddress = new Uri(CurrentSettings.OnlineDiscountBranchGuid);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                    var taskResponse = client.PostAsJsonAsync("/api/v1/DiscountCode/ApplyDiscountCode", requestModelDiscountCode);
                    taskResponse.Wait();
                    HttpResponseMessage response = taskResponse.Result;
                    // As in GetCredit, a 401 clears the token so the following call signs in
                    // again.
                    if (response.StatusCode == HttpStatusCode.Unauthorized) _token = "";
                    var result = response.Content.ReadAsAsync<ZennenexWebsiteResult>().Result;

                    if (result == null)
                    {
                        throw new Exception("The response ZennenexWebsiteResult is null");
                    }
                    if (response.IsSuccessStatusCode)
                    {
                        if (!result.IsSuccess)
                            throw new Exception(result.Message);

                        return true;
                    }
                    else
                    {
                        throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                    }


                }
            }


            catch (Exception ex)
            {
                error = "خطایی در هنگام دریافت اطلاعات رخ داده است" + ex.Message;
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    LogManager.Logger.SaveError(ex, typeof(SmartWifiWrapper), MethodBase.GetCurrentMethod());
                }
                return false;
            }
        }
    }
}
