/*
 * Implements IOnlinePay against a fixed Parsian IdPayment host, using HTTP Basic auth built from
 * OnlinePayUserName and OnlinePayPassword in Services.CurrentSettings. CreateBill checks settings
 * and input, posts a NewOrder request and returns its PaymentID as BillId, reporting failures
 * through ErrorMessage. GetBillsStatus posts the date range to GetOrderList in a single unpaged
 * request and maps each order's status id to BillState 0, 1 or 2. Status errors are logged and
 * rethrown. Each call builds its own client and auth header.
 */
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

namespace Zennenex.POS.DiscountCloud.BistPayPayment
{
    public class ParsianOnlinePayment : IOnlinePay
    {
        /// <summary>
        /// Endpoint names such as "NewOrder" are appended directly, so this value needs its
        /// trailing slash.
        /// </summary>
        private const string _host = "https://pgwservices.pec.ir/Api/IdPayment/";
        /// <inheritdoc/>
        public async Task<CreateBillRespose> CreateBill(int factureId, int amount, string contactName, string memberMobile, string deliveryMobile)
        {
            try
            {
                // Both the user name and the password must be set, because both go into the Basic
                // credentials.
                if (string.IsNullOrEmpty(Services.CurrentSettings.OnlinePayUserName) || string.IsNullOrEmpty(Services.CurrentSettings.OnlinePayPassword))
                {
                    throw new Exception("لطفا نام کاربری و پسورد مربوطه را در تنظیمات یکپارچه وارد نمایید");
                }

                // This is the same 11-character "09" rule as the BistPay client. Non-digit
                // characters pass here but make Convert.ToInt64 below throw FormatException, which
                // is then returned as ErrorMessage.
                if (string.IsNullOrEmpty(memberMobile) || memberMobile.Length != 11 || !memberMobile.StartsWith("09"))
                {
                    throw new Exception("شماره موبایل مشترک نامعتبر می باشد");
                }

                if (factureId < 1)
                {
                    throw new Exception("لطفا ابتدا فاکتور را ثبت نمایید و سپس قبض را صادر نمایید");
                }

                // OrdererMobile is numeric, so the leading zero is dropped: "09123456789" becomes
                // 9123456789. The order expires one day after the local current time, and the
                // optional text fields are sent as empty strings.
                var item = new ParsianPayCreateBill
                {
                    CustomOrderId = factureId,
                    OrderAmount = amount,
                    OrdererMobile = Convert.ToInt64(memberMobile),
                    FactorDate = DateTime.Now,
                    ExpireDate = DateTime.Now.AddDays(1),
                    OrderTitle = Services.CurrentSettings.RestaurantName,
                    OrderDescription = $"{factureId} بابت پرداخت شماره فاکتور",
                    SmsNotificationEnabled = true,
                    PushNotificationEnabled = true,
                    OrdererEmail = "",
                    AppId = "",
                    ProductId = "",
                    TrackingNo = ""
                };

                using (HttpClient client = new HttpClient())
                {
                    // The credentials are "user:password" encoded as ASCII and then Base64.
                    // Encoding.ASCII turns characters outside ASCII into '?'.
                    var byteArray = Encoding.ASCII.GetBytes(Services.CurrentSettings.OnlinePayUserName + ":" + Services.CurrentSettings.OnlinePayPassword);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                    StringContent c = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                    // The absolute URL passed to PostAsync takes precedence, so BaseAddress is not
                    // used.
                    client.BaseAddress = new Uri(_host);
                    var url = "NewOrder";
                    string resourceAddress = _host + url;
                    var result = await client.PostAsync(resourceAddress, c);

                    if (!result.IsSuccessStatusCode)
                    {
                        throw new Exception("خطایی در هنگام ارتباط رخ داده است");
                    }

                    ParsianPayCreateBillResponse Data = result.Content.ReadAsAsync<ParsianPayCreateBillResponse>().Result;
                    // Success requires Status 0 and a non-empty PaymentID. The service's Message
                    // is appended after a line break, and Data?.Message yields null when there is
                    // no body.
                    if (Data is null || Data.Data is null || Data.Status != 0 || string.IsNullOrEmpty(Data.Data.PaymentID))
                    {
                        throw new Exception("شناسه قبض صادره معتبر نمی باشد" + "\r\n" + Data?.Message);
                    }

                    CreateBillRespose res = new CreateBillRespose
                    {
                        IsSuccessful = true,
                        BillId = Data.Data.PaymentID
                    };

                    return res;
                }
            }
            catch (Exception ex)
            {
                // The caller gets only ErrorMessage set, with IsSuccessful left at its default.
                LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return new CreateBillRespose
                {
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <inheritdoc/>
        public List<OnlinePayGetPaymentStatus> GetBillsStatus(DateTime startDate, DateTime endDate)
        {
            // One request covers the whole range, with no paging as in the BistPay client. Any
            // failure is logged and rethrown.
            try
            {
                if (string.IsNullOrEmpty(Services.CurrentSettings.OnlinePayUserName) || string.IsNullOrEmpty(Services.CurrentSettings.OnlinePayPassword))
                {
                    throw new Exception("لطفا نام کاربری و پسورد مربوطه را در تنظیمات یکپارچه وارد نمایید");
                }

                // The DateTime values are serialized by Json.NET's default date handling, not the
                // hand-built text format the BistPay client uses.
                var item = new ParsianPayGetBillStatus
                {
                    CreateDateFrom = startDate,
                    CreateDateTo = endDate
                };

                using (HttpClient client = new HttpClient())
                {
                    var byteArray = Encoding.ASCII.GetBytes(Services.CurrentSettings.OnlinePayUserName + ":" + Services.CurrentSettings.OnlinePayPassword);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                    StringContent c = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                    client.BaseAddress = new Uri(_host);
                    var url = "GetOrderList";
                    string resourceAddress = _host + url;
                    var result = client.PostAsync(resourceAddress, c).Result;

                    if (!result.IsSuccessStatusCode)
                    {
                        throw new Exception("خطایی در هنگام ارتباط رخ داده است");
                    }

                    ParsianPayGetBillStatusResponse Data = result.Content.ReadAsAsync<ParsianPayGetBillStatusResponse>().Result;
                    // A single order with an empty PaymentID rejects the whole reply. An empty
                    // order list passes and yields an empty result.
                    if (Data is null || Data.Data is null || Data.Status != 0 || Data.Data.Any(d => string.IsNullOrEmpty(d.PaymentID)))
                    {
                        throw new Exception("خطایی در استعلام فاکتور ها به وجود امده است" + "\r\n" + Data?.Message);
                    }

                    List<OnlinePayGetPaymentStatus> resultData = new List<OnlinePayGetPaymentStatus>();
                    foreach (var item2 in Data.Data)
                    {
                        // The mapping is OrderStatusId 1 to 0 and 2 to 1; 3, 4 and any other value
                        // map to 2.
                        short state = 2;
                        switch (item2.OrderStatusId)
                        {
                            case 1:
                                {
                                    state = 0;
                                    break;
                                }

                            case 2:
                                {
                                    state = 1;
                                    break;
                                }

                            case 3:
                                {
                                    state = 2;
                                    break;
                                }

                            case 4:
                                {
                                    state = 2;
                                    break;
                                }

                            default:
                                {
                                    state = 2;
                                    break;
                                }
                        }

                        resultData.Add(new OnlinePayGetPaymentStatus
                        {
                            BillReciverId = item2.PaymentID,
                            BillState = state
                        });
                    }

                    return resultData;
                }
            }
            catch (Exception e)
            {
                // Unlike CreateBill, errors here propagate to the caller after logging.
                LogManager.Logger.SaveError(e, MethodBase.GetCurrentMethod());
                throw;
            }
        }
    }

}
