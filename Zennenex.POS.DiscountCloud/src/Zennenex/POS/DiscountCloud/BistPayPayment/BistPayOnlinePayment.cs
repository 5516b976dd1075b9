/*
 * Implements IOnlinePay against a fixed BistPay host, authenticating every request with an ApiKey
 * header taken from Services.CurrentSettings.TokenOnlinePay. CreateBill checks settings and input,
 * posts a bill with a single receiver, and reports any failure through ErrorMessage instead of
 * throwing. GetBillsStatus formats the date range as text, fetches page 1 to learn the page count,
 * then fetches the remaining pages through the private overload. Errors in the status path are
 * logged and rethrown.
 */
namespace Zennenex.POS.DiscountCloud.BistPayPayment
{
    using Zennenex.POS.Model.Sales.ViewModels;
    using Zennenex.POS.SettingController.Business;
    using Zennenex.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;

    public class BistPayOnlinePayment : IOnlinePay
    {
        /// <summary>
        /// Paths such as "Bill/CreateBill" are appended directly, so this value needs its trailing
        /// slash.
        /// </summary>
        private const string _host = "https://api.bistpay.com/";

        /// <inheritdoc/>
        public async Task<CreateBillRespose> CreateBill(int factureId, int amount, string contactName, string memberMobile, string deliveryMobile)
        {
            try
            {
                // These checks run before any network call. Each throw lands in the catch below
                // and comes back to the caller as ErrorMessage.
                if (string.IsNullOrEmpty(Services.CurrentSettings.TokenOnlinePay))
                {
                    throw new Exception("لطفا توکن مربوطه را در تنظیمات یکپارچه وارد نمایید");
                }

                // The number must be exactly 11 characters and start with "09". For example,
                // "09123456789" passes and "9123456789" (10 characters) fails. Only length and
                // prefix are checked, not whether every character is a digit.
                if (string.IsNullOrEmpty(memberMobile) || memberMobile.Length != 11 || !memberMobile.StartsWith("09"))
                {
                    throw new Exception("شماره موبایل مشترک نامعتبر می باشد");
                }

                // An id of 0 or less is rejected, so a bill is only created for a positive invoice
                // id.
                if (factureId < 1)
                {
                    throw new Exception("لطفا ابتدا فاکتور را ثبت نمایید و سپس قبض را صادر نمایید");
                }

                // billType is fixed at 1 and the invoice id goes in as orderId text. The single
                // receiver gets the whole amount, with memberMobile as the payer and
                // deliveryMobile as smsReceiver.
                var item = new BistPayCreateBill
                {
                    billType = 1,
                    orderId = factureId.ToString(),
                    description = string.Format(" تسویه فاکتور {0}", factureId),
                    sendMessage = true,
                    title = Services.CurrentSettings.RestaurantName,
                    receivers = new List<BistPayCreateBillReceivers>
                    {
                        new BistPayCreateBillReceivers {
                            amount = amount ,
                            contactName = contactName,
                            mobile = memberMobile,
                            smsReceiver =deliveryMobile
                        }
                    },
                };

                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("ApiKey", Services.CurrentSettings.TokenOnlinePay);
                    StringContent c = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                    // The request below uses an absolute URL, so BaseAddress has no effect on it.
                    client.BaseAddress = new Uri(_host);
                    var url = "Bill/CreateBill";
                    string resourceAddress = _host + url;
                    var result = await client.PostAsync(resourceAddress, c);

                    // A non-2xx status becomes an exception and so an ErrorMessage.
                    if (!result.IsSuccessStatusCode)
                    {
                        throw new Exception("خطایی در هنگام ارتباط رخ داده است");
                    }

                    // ReadAsAsync comes from System.Net.Http.Formatting; .Result blocks here even
                    // though the method is async.
                    BistPayCreateBillResponse Data = result.Content.ReadAsAsync<BistPayCreateBillResponse>().Result;
                    // A missing body, a missing result or an empty createdBillList is treated as
                    // an invalid bill id.
                    if (Data is null || Data.result is null || Data.result.createdBillList?.Count == 0)
                    {
                        throw new Exception("شناسه قبض صادره معتبر نمی باشد");
                    }

                    // Only the first created bill is used, and its billReceiverId becomes BillId.
                    CreateBillRespose res = new CreateBillRespose
                    {
                        IsSuccessful = true,
                        BillId = Data.result.createdBillList.FirstOrDefault()
                        ?.billReceiverId
                    };

                    return res;
                }
            }
            catch (Exception ex)
            {
                // The caller gets a response with only ErrorMessage set and IsSuccessful left at
                // its default.
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return new CreateBillRespose
                {
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <inheritdoc/>
        public List<OnlinePayGetPaymentStatus> GetBillsStatus(System.DateTime startDate, DateTime endDate)
        {
            // Builds "yyyy-MM-dd HH:mm:ss" by hand from the DateTime fields as given, with no
            // time-zone conversion. Month 3 becomes "03" and hour 9 becomes "09".
            var startD = startDate.Year.ToString()
                       + "-"
                       + startDate.Month.ToString("00")
                       + "-"
                       + startDate.Day.ToString("00")
                       + " "
                       + startDate.Hour.ToString("00")
                       + ":"
                       + startDate.Minute.ToString("00")
                       + ":"
                       + startDate.Second.ToString("00");

            var endD = endDate.Year.ToString()
                     + "-"
                     + endDate.Month.ToString("00")
                     + "-"
                     + endDate.Day.ToString("00")
                     + " "
                     + endDate.Hour.ToString("00")
                     + ":"
                     + endDate.Minute.ToString("00")
                     + ":"
                     + endDate.Second.ToString("00");

            List<BistPayGetListItemsResponse> resultList = new List<BistPayGetListItemsResponse>();
            List<BistPayGetListItemsResponse> list = new List<BistPayGetListItemsResponse>();
            int pageCount = 0;
            // The first call uses the default page 1 and also sets pageCount from the reply.
            list = GetBillsStatus(startD, endD, out pageCount);
            if (list != null)
            {
                resultList.AddRange(list);
            }

            // The loop fetches pages 2 through pageCount. Each call reassigns pageCount through
            // out, and the loop condition rereads it. For example, pagesCount 3 fetches pages 1, 2
            // and 3, up to 20 items each.
            if (pageCount > 1)
            {
                for (int i = 2; i <= pageCount; i++)
                {
                    list = GetBillsStatus(startD, endD, out pageCount, i);
                    // A page that returns a null item list is skipped rather than failing the
                    // whole query.
                    if (list != null)
                    {
                        resultList.AddRange(list);
                    }
                }
            }

            // Only the receiver id and state of each item reach the caller.
            return resultList.Select(b => new OnlinePayGetPaymentStatus
            {
                BillReciverId = b.billReciverId,
                BillState = b.billState
            }).ToList();
        }

        /// <summary>
        /// Fetches one page of bills (getAllState true, pageSize 20) for the date range and reports
        /// the total page count through out. It throws on missing settings or a non-2xx reply. A
        /// body without result also throws at the member access. Every error is logged and
        /// rethrown.
        /// </summary>
        private List<BistPayGetListItemsResponse> GetBillsStatus(string startDate, string endDate, out int pageCount, int pageNumber = 1)
        {
            try
            {
                if (string.IsNullOrEmpty(Services.CurrentSettings.TokenOnlinePay))
                {
                    throw new Exception("token is not valid..");
                }

                var item = new BistPayGetListBills
                {
                    getAllState = true,
                    startDate = startDate,
                    endDate = endDate,
                    pageNumber = pageNumber,
                    pageSize = 20,
                };

                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("ApiKey", Services.CurrentSettings.TokenOnlinePay);
                    StringContent c = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                    client.BaseAddress = new Uri(_host);
                    var url = "Bill/GetListBills";
                    string resourceAddress = _host + url;
                    // Blocks on the POST, since this path is synchronous.
                    var result = client.PostAsync(resourceAddress, c).Result;

                    if (!result.IsSuccessStatusCode)
                    {
                        throw new Exception("خطایی در هنگام دریافت اطلاعات رخ داده است");
                    }

                    BistPayGetListResponse Data = result.Content.ReadAsAsync<BistPayGetListResponse>().Result;

                    // pageCount is only assigned on the success path; on any exception the caller
                    // sees the rethrow instead.
                    pageCount = Data.result.pagesCount;

                    return Data.result.items;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw;
            }
        }
    }
}
