/*
 * Static helpers that call a discount web service over HTTP and block until each reply arrives.
 * GetToken posts a password-grant form and returns the access_token from the JSON reply. The other
 * three methods send that token as a Bearer header on a GET and deserialize the JSON body into a
 * model. The host is joined directly to each path, so it must end with a slash for the URLs to
 * form.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
#pragma warning disable CS1591
namespace RenleZo.Client
{
    public class AccessToDiscountCloud
    {
        /// <summary>
        /// The reply body is read as a flat string dictionary and indexed by "access_token", so a
        /// reply without that key throws KeyNotFoundException. Both .Result calls block the calling
        /// thread.
        /// </summary>
        public static string GetToken(string userName, string password, string host)
        {
            HttpClient client = new HttpClient();

            FormUrlEncodedContent temp = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                 new KeyValuePair<string,string>("grant_type","password"),
                  new KeyValuePair<string,string>("username",userName),
                   new KeyValuePair<string,string>("Password",password)
            });

            var response = client.PostAsync(host + "Token", temp).Result;

            string resultContext = response.Content.ReadAsStringAsync().Result;
            return JsonConvert.DeserializeObject<Dictionary<string, string>>
                (resultContext)["access_token"];
        }

        /// <summary>
        /// The outer Wait blocks until the continuation has assigned model, so the return sees the
        /// deserialized value. If the request itself fails, taskwithresponse.Result throws inside
        /// the continuation and Wait rethrows it wrapped in an AggregateException.
        /// </summary>
        public static Model.Branch GetBranchByGuid(string token, string host, string branchGuid)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                Model.Branch model = null;
                // branchGuid is placed into the query string exactly as given, with no URL
                // encoding.
                httpClient.GetAsync(host + $"api/Branches/GetBranchByGuid?guid={branchGuid}")
                    .ContinueWith((taskwithresponse) =>
                    {
                        var response = taskwithresponse.Result;
                        var readTask = response.Content.ReadAsStringAsync();
                        readTask.Wait();
                        // model is a captured local, so this assignment is what the method returns
                        // after Wait.
                        model = JsonConvert.DeserializeObject<Model.Branch>(readTask.Result);
                    }).Wait();

                return model;
            }
        }

        /// <summary>
        /// Same blocking GET-and-deserialize pattern as GetBranchByGuid, with both branchGuid and
        /// code passed unencoded in the query string.
        /// </summary>
        public static Model.DiscountCodeViewModel GetDetailsByCodeAndBranchId(string token, string host, string branchGuid, string code)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                Model.DiscountCodeViewModel model = null;
                httpClient.GetAsync(host + $"api/Discount/GetDetailsByCodeAndBranchId?branchGuid={branchGuid}&code={code}")
                    .ContinueWith((taskwithresponse) =>
                    {
                        var response = taskwithresponse.Result;
                        var readTask = response.Content.ReadAsStringAsync();
                        readTask.Wait();
                        model = JsonConvert.DeserializeObject<Model.DiscountCodeViewModel>(readTask.Result);
                    }).Wait();

                return model;
            }
        }

        /// <summary>
        /// Identical to GetDetailsByCodeAndBranchId except for the endpoint name; both deserialize
        /// into DiscountCodeViewModel.
        /// </summary>
        public static Model.DiscountCodeViewModel GetinfoByCodeAndBranchId(string token, string host, string branchGuid, string code)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                Model.DiscountCodeViewModel model = null;
                httpClient.GetAsync(host + $"api/Discount/GetinfoByCodeAndBranchId?branchGuid={branchGuid}&code={code}")
                    .ContinueWith((taskwithresponse) =>
                    {
                        var response = taskwithresponse.Result;
                        var readTask = response.Content.ReadAsStringAsync();
                        readTask.Wait();
                        model = JsonConvert.DeserializeObject<Model.DiscountCodeViewModel>(readTask.Result);
                    }).Wait();

                return model;
            }
        }
    }
}
