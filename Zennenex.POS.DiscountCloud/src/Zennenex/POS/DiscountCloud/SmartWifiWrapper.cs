using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Zennenex.POS.DiscountCloud.Model;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;

namespace Zennenex.POS.DiscountCloud
{
    public static class SmartWifiWrapper
    {
        private const string _host = "https://clubapi.smartwifi.ir/";
        /// <summary>
        /// Returns true only if a token was read. A missing access_token key throws
        /// KeyNotFoundException and gives false. The HttpClient here is never disposed.
        /// </summary>
        public static bool GetTokenSmartWifi(string userName, string password, out string token)
        {
            token = "";
            try
            {
                HttpClient client = new HttpClient();
                var pairs = new List<KeyValuePair<string, string>>
                {
                            new KeyValuePair<string, string>( "grant_type", "password" ),
                            new KeyValuePair<string, string>( "username", userName ),
                            new KeyValuePair<string, string>( "Password", password )
                };
                var content = new FormUrlEncodedContent(pairs);
                var response = client.PostAsync(_host + "Token", content).Result;
                var responseString = response.Content.ReadAsStringAsync().Result;
                // The response is read as a flat string map; any nested or non-string value makes
                // deserialization throw.
                var json = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseString);
                token = json["access_token"];
                return true;

            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    LogManager.Logger.SaveError(ex, typeof(SmartWifiWrapper), MethodBase.GetCurrentMethod());
                }
                return false;
            }
        }
        public static bool GetRealTimeCreditSmartWifiApi(int code, int zennenexBranchId, out RealTimeCreditStatusViewModel result, out string error)
        {
            error = "";
            result = null;
            try
            {
                // The token is cached in the settings and reused for as long as the setting is
                // non-empty; it is cleared when the service rejects it.
                if (string.IsNullOrEmpty(CurrentSettings.OnlineSmartWifiToken))
                {
                    string token = "";
                    if (!GetTokenSmartWifi(CurrentSettings.OnlineDiscountUserName, CurrentSettings.OnlineDiscountPassword, out token))
                    {
                        error = "خطای احراز هویت";
                        return false;
                    }
                    CurrentSettings.OnlineSmartWifiToken = token;
                }
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", CurrentSettings.OnlineSmartWifiToken);
                    RealTimeCreditStatusViewModel rd = null;
                    httpClient.BaseAddress = new Uri(_host);


                    HttpResponseMessage response;

                    // The trailing '?' is part of the path string. The absolute URL overrides
                    // BaseAddress.
                    string apiUrl = "api/Usage/RealTimeCredit3?";
                    string url = _host + apiUrl;
                    var myContent = new RealTimeCreditApiModel
                    {
                        Code = code,
                        ZennenexBranchId = zennenexBranchId
                    };
                    response = httpClient.PostAsJsonAsync(url, myContent).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            CurrentSettings.OnlineSmartWifiToken = "";
                        }
                        error = "خطایی در هنگام دریافت اطلاعات رخ داده است";
                        return false;
                    }

                    rd = response.Content.ReadAsAsync<RealTimeCreditStatusViewModel>().Result;
                    result = rd;
                    return true;
                }
            }
            catch (Exception ex)
            {
                error = "خطایی در هنگام دریافت اطلاعات رخ داده است";
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    LogManager.Logger.SaveError(ex, typeof(SmartWifiWrapper), MethodBase.GetCurrentMethod());
                }
                return false;
            }


        }
        /// <summary>
        /// Relies on GetRealTimeCreditSmartWifiApi having already stored a token, since this method
        /// never fetches one. The percent argument is sent as the used percent.
        /// </summary>
        public static bool UseCreditApi(int code, int zennenexBranchId, int factureId, int percent, int usedCredit, out UseCreditApiViewModel result)
        {
            result = null;
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", CurrentSettings.OnlineSmartWifiToken);
                    UseCreditApiViewModel ud = new UseCreditApiViewModel();
                    httpClient.BaseAddress = new Uri(_host);


                    HttpResponseMessage response;

                    string apiUrl = "api/Usage/UseCredit?";

                    string url = _host + apiUrl;
                    var myContent = new UseCreditApiModel
                    {
                        Code = code,
                        ZennenexBranchId = zennenexBranchId,
                        FactureId = factureId,
                        UsedPersent = percent,
                        UsedCredit = usedCredit

                    };
                    response = httpClient.PostAsJsonAsync(url, myContent).Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }

                    ud = response.Content.ReadAsAsync<UseCreditApiViewModel>().Result;
                    result = ud;
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    LogManager.Logger.SaveError(ex, typeof(SmartWifiWrapper), MethodBase.GetCurrentMethod());
                }
                return false;
            }
        }
        /// <summary>
        /// Adds the percentage of the total to the fixed discount, with no cap: a total of 100,000,
        /// a fixed 5,000 and 10% give 15,000. A percent of zero or less adds nothing.
        /// </summary>
        public static int CalculateDiscount(int totalPrice, int discountPrice, int discountPercent)
        {
            int discountPercentPrice = 0;
            if (discountPercent > 0)
            {
                discountPercentPrice = (int)((long)totalPrice * discountPercent / 100);
            }
            return discountPercentPrice + discountPrice;
        }
    }
}
