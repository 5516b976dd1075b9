/*
 * Wraps the BistPay bill service over HTTP. It can issue a bill for a saved invoice, and it can
 * collect the status of bills issued between two dates. Both requests read the API key from
 * Services.CurrentSettings.TokenOnlinePay, send it in an "ApiKey" header, and post a JSON body
 * built with Newtonsoft.Json to a path under _host. CreateBill turns failures into a logged
 * response object carrying the message, while the status query logs and rethrows. The public
 * GetBillsStatus formats the dates, then calls the private overload page by page and merges the
 * items.
 */
using Newtonsoft.Json;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.SettingController.Business;
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Zennenex.POS.DiscountCloud.BistPayPayment
{
    public static class BistPayPaymentWrapper
    {
        /// <summary>
        /// Base address shared by both requests; each request path is appended to it as plain text.
        /// </summary>
        private const string _host = "https://api.bistpay.com/";

        /// <summary>
        /// متد ایجاد قبض بیست پی
        /// </summary>
        /// <param name="bistPayCreateBill"></param>
        /// <returns></returns>
        public async static Task<CreateBillRespose> CreateBill(BistPayCreateBill bistPayCreateBill)
        {
            // Validation failures and HTTP errors below are all caught at the end and returned as
            // an error response instead of being thrown.
            try
            {
                if (string.IsNullOrEmpty(Services.CurrentSettings.TokenOnlinePay))
                    throw new Exception("لطفا توکن مربوطه را در تنظیمات یکپارچه وارد نمایید");
                if (bistPayCreateBill == null)
                    throw new Exception("BistPayCreateBill model is null");
                // Only the first receiver's mobile is checked: it must be exactly 11 characters
                // and begin with "09". A 10-character value or one starting with "9" is rejected.
                if (String.IsNullOrEmpty(bistPayCreateBill.receivers.First().mobile) ||
                    bistPayCreateBill.receivers.First().mobile.Length != 11 ||
                    !bistPayCreateBill.receivers.First().mobile.StartsWith("09"))
                    throw new Exception("شماره موبایل مشترک نامعتبر می باشد");
                // orderId must convert to an integer of at least 1, so 0 means the invoice has not
                // been saved yet; if the conversion itself throws, the catch reports that message
                // instead.
                if (Convert.ToInt32(bistPayCreateBill.orderId) < 1)
                    throw new Exception("لطفا ابتدا فاکتور را ثبت نمایید و سپس قبض را صادر نمایید");

                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("ApiKey", Services.CurrentSettings.TokenOnlinePay);
                    var postJson = new StringContent(JsonConvert.SerializeObject(bistPayCreateBill), Encoding.UTF8, "application/json");

                    client.BaseAddress = new Uri(_host);
                    var requestUri = "Bill/CreateBill";
                    // The absolute URL is what PostAsync receives, so the BaseAddress set above
                    // does not change the target.
                    var requestUrlWithParameters = _host + requestUri;

                    HttpResponseMessage result = await client.PostAsync(requestUrlWithParameters, postJson);
                    if (!result.IsSuccessStatusCode)
                        throw new Exception("خطایی در هنگام ارتباط رخ داده است");
                    var serverResponse = result.Content.ReadAsAsync<BistPayCreateBillResponse>().Result;
                    // A null response, a null result or an empty createdBillList is treated as a
                    // failed issue.
                    if (serverResponse == null || serverResponse.result == null || serverResponse.result.createdBillList?.Count == 0)
                        throw new Exception("شناسه قبض صادره معتبر نمی باشد");

                    // Success is set only here; BillId is the billReceiverId of the first created
                    // bill.
                    return new CreateBillRespose()
                    {
                        IsSuccessful = true,
                        BillId = serverResponse.result.createdBillList.FirstOrDefault()?.billReceiverId
                    };
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                // IsSuccessful is not set here, and ErrorMessage carries the exception text for
                // the caller.
                return new CreateBillRespose() { ErrorMessage = ex.Message };
            }
        }

        /// <summary>
        /// متد دریافت وضعیت قبض های صادر شده در بازه زمانی بین دو تاریخ مشخص شده
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static List<BistPayGetListItemsResponse> GetBillsStatus(DateTime startDate, DateTime endDate)
        {
            // Both bounds become "yyyy-MM-dd HH:mm:ss" text, with two-digit padding so that month
            // 3 and hour 9 appear as "03" and "09".
            var startingDatePg = $"{startDate.Year}-{startDate.Month.ToString("00")}-{startDate.Day.ToString("00")} " +
                      $"{startDate.Hour.ToString("00")}:{startDate.Minute.ToString("00")}:{startDate.Second.ToString("00")}";

            var endingDatePg = $"{endDate.Year}-{endDate.Month.ToString("00")}-{endDate.Day.ToString("00")} " +
                  $"{endDate.Hour.ToString("00")}:{endDate.Minute.ToString("00")}:{endDate.Second.ToString("00")}";

            var resultBills = new List<BistPayGetListItemsResponse>();
            var getBills = new List<BistPayGetListItemsResponse>();
            int pageCount = 0;
            // The first page also reports the page count that drives the loop below.
            getBills = GetBillsStatus(startingDatePg, endingDatePg, out pageCount, 1);
            if (getBills != null)
                resultBills.AddRange(getBills);

            if (pageCount > 1)
            {
                // Pages 2 through pageCount are fetched in order. Each call overwrites pageCount
                // with the server's latest value, which the loop condition reads again.
                for (int i = 2; i <= pageCount; i++)
                {
                    getBills = GetBillsStatus(startingDatePg, endingDatePg, out pageCount, i);
                    if (getBills != null)
                        resultBills.AddRange(getBills);
                }
            }

            // Holds all items in page order, or an empty list when no page returned items;
            // exceptions from the private overload propagate to the caller.
            return resultBills;
        }

        private static List<BistPayGetListItemsResponse> GetBillsStatus(string startDate, string endDate, out int pageCount, int pageNumber = 1)
        {
            try
            {
                if (string.IsNullOrEmpty(Services.CurrentSettings.TokenOnlinePay))
                    throw new Exception("token is not valid..");

                // The page size is fixed at 20, and pageNumber selects which page the server
                // returns.
                BistPayGetListBills getListBills = new BistPayGetListBills
                {
                    getAllState = true,
                    startDate = startDate,
                    endDate = endDate,
                    pageNumber = pageNumber,
                    pageSize = 20
                };

                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("ApiKey", Services.CurrentSettings.TokenOnlinePay);
                    var postJson = new StringContent(JsonConvert.SerializeObject(getListBills), Encoding.UTF8, "application/json");

                    client.BaseAddress = new Uri(_host);
                    var requestUri = "Bill/GetListBills";
                    var requestUrlWithParameters = _host + requestUri;

                    // Blocks on the POST, so both overloads run synchronously on the caller's
                    // thread.
                    var result = client.PostAsync(requestUrlWithParameters, postJson).Result;
                    if (!result.IsSuccessStatusCode)
                        throw new Exception("خطایی در هنگام دریافت اطلاعات رخ داده است");
                    var serverResponse = result.Content.ReadAsAsync<BistPayGetListResponse>().Result;

                    // pageCount is assigned only when the request succeeds; otherwise the method
                    // leaves through the rethrow below.
                    pageCount = serverResponse.result.pagesCount;
                    return serverResponse.result.items;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                // Rethrows after logging, keeping the original exception and stack trace.
                throw;
            }
        }
    }
}
