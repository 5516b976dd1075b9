/*
 * Implements IOnlineClient against an online store web API. Login, reached through
 * StartConnection, reads the EleFood interface record, trims a trailing slash from its website
 * address, posts the username and password to /api/Auth/GetToken, and keeps the bearer token, the
 * address and a connected flag in instance fields. The request methods build their URLs and auth
 * headers from those fields, so StartConnection must succeed first; until then the address and
 * token are still null. Each request opens its own HttpClient and waits synchronously for the
 * post. A bad status, or a reply whose IsSuccess is false, is turned into an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.Online.Lorviro.Models;
using Newtonsoft.Json;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model;
using System.Data.Entity;
using System.Net;
using System.Net.Http.Headers;
using Zennenex.Utility;

namespace Zennenex.POS.Online.Lorviro.Services
{
    /// <summary>
    /// Its session state lives in three fields that only Login writes. Once _isConnected is true,
    /// Login returns early, so each instance fetches a token once and then reuses it for every
    /// request.
    /// </summary>
    public class ZennenexOnlineStoreClient : IOnlineClient
    {
        public event EventHandler<OnlineOrderEventArgs> NewOrderReceived;

        public event EventHandler<OnlineOrderEventArgs> NewOrderAccepted;

        public event EventHandler<EventArgs> ConnectionStatusChanged;

        public event EventHandler<MessageReceivedEventArgs> NewMessageReceived;
        /// <summary>
        /// Becomes true only after GetToken answers with 200 OK, and nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Taken from the Access_Token field of the GetToken reply and sent as the Bearer header on
        /// each later request.
        /// </summary>
        private string _token;
        /// <summary>
        /// Stored with one trailing slash removed, so endpoint paths that begin with a slash can be
        /// appended directly.
        /// </summary>
        private string _websiteAddress;

        /// <summary>
        /// Asks the server to mark a product active, using the local ware id as productForeignId.
        /// Returns quietly when there is no active EleFood interface. The result comes only from
        /// the JSON IsSuccess/Message pair, and a false IsSuccess is rethrown with the server's
        /// message as its text.
        /// </summary>
        public void ActivateWare(int wareId, OnlineService onlineService)
        {
            var interfaceKargozari = onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.EleFood && i.IsActive == true);

            if (interfaceKargozari == null)
                return;

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                // The ware id travels in the query string; for example, wareId 57 gives
                // .../ActivateProduct?productForeignId=57.
                var requesturl = $"{_websiteAddress}/api/v1/Order/ActivateProduct?productForeignId={wareId}";
                // The form body is empty because the only parameter is already in the URL.
                var formFields = new Dictionary<string, string>();
                var req = new FormUrlEncodedContent(formFields);
                // Blocks on the async post. Any status other than exactly 200 OK, including other
                // 2xx codes, takes the else branch and throws with the status name appended.
                HttpResponseMessage response = client.PostAsync(requesturl, req).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    ZennenexOnlineResult result = JsonConvert.DeserializeObject<ZennenexOnlineResult>(jsonString);

                    if (!result.IsSuccess)
                    {
                        throw new Exception(result.Message);
                    }
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Overload without the flag; it forwards with forever set to false.
        /// </summary>
        public void DeactivateWare(int wareId, OnlineService onlineService)
        {
            DeactivateWare(wareId, false, onlineService);
        }

        /// <summary>
        /// Follows the same flow as ActivateWare but posts to DeActivateProduct, and also returns
        /// without a request when no active EleFood interface exists.
        /// </summary>
        public void DeactivateWare(int wareId, bool forever, OnlineService onlineService)
        {
            var interfaceKargozari = onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.EleFood && i.IsActive == true);

            if (interfaceKargozari == null)
                return;

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                var requesturl = $"{_websiteAddress}/api/v1/Order/DeActivateProduct?productForeignId={wareId}";
                var formFields = new Dictionary<string, string>();
                var req = new FormUrlEncodedContent(formFields);
                HttpResponseMessage response = client.PostAsync(requesturl, req).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    ZennenexOnlineResult result = JsonConvert.DeserializeObject<ZennenexOnlineResult>(jsonString);

                    if (!result.IsSuccess)
                    {
                        throw new Exception(result.Message);
                    }
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }

        public void ContactUs(int interfaceId, OnlineService onlineService)
        {
        }

        public List<OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService)
        {
            return new List<OnlineCauseOfReject>();
        }

        public bool InvertAcceptOrder(OnlineOrder order, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            return false;
        }

        /// <summary>
        /// Reports the flag that Login sets, which is shared by every interface handled by this
        /// instance.
        /// </summary>
        public bool IsConnected(int interfaceId, OnlineService onlineService)
        {
            return _isConnected;
        }

        public void OrderIsReady(int factureId, OnlineService onlineService)
        {
        }

        /// <summary>
        /// Looks up the local order and posts its ForeignId to the PickOrder endpoint. An unknown
        /// local id returns without sending anything.
        /// </summary>
        public void PickOrder(int onlineOrderId, OnlineService onlineService)
        {
            var onlineOrder = onlineService.OnlineOrders.Find(o => o.Id == onlineOrderId);

            if (onlineOrder == null)
            {
                return;
            }

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                // GetValueOrDefault sends id=0 when the order has no ForeignId.
                var requesturl = $"{_websiteAddress}/api/App/PickOrder?id={onlineOrder.ForeignId.GetValueOrDefault()}";
                var formFields = new Dictionary<string, string>();

                var req = new FormUrlEncodedContent(formFields);
                HttpResponseMessage response = client.PostAsync(requesturl, req).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    ZennenexOnlineResult result = JsonConvert.DeserializeObject<ZennenexOnlineResult>(jsonString);

                    if (!result.IsSuccess)
                    {
                        throw new Exception(result.Message);
                    }
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Resolves the local order by id and hands it to the OnlineOrder overload with a null
        /// region.
        /// </summary>
        public void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            AcceptOrder(onlineService.OnlineOrders.Find(o => o.Id == onlineOrderId), null, deliveryPrice, totalPrice, preparationTime, deliveryTime, onlineService);
        }

        /// <summary>
        /// Posts the order's ForeignId to the AcceptOrder endpoint. Success returns true, and every
        /// failure path throws rather than returning false.
        /// </summary>
        public bool AcceptOrder(OnlineOrder order, Region region, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                var requesturl = $"{_websiteAddress}/api/App/AcceptOrder?id={order.ForeignId.GetValueOrDefault()}";
                var formFields = new Dictionary<string, string>();

                var req = new FormUrlEncodedContent(formFields);
                HttpResponseMessage response = client.PostAsync(requesturl, req).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    ZennenexOnlineResult result = JsonConvert.DeserializeObject<ZennenexOnlineResult>(jsonString);

                    if (!result.IsSuccess)
                    {
                        throw new Exception(result.Message);
                    }

                    // This line is reached only when IsSuccess is true, so it always returns true.
                    return result.IsSuccess;
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }

        public void RefereshOrders(OnlineService onlineService)
        {
        }

        public void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
        }

        /// <summary>
        /// Sends a rejection for a local order, with the chosen cause text appended to the comment.
        /// An unknown order id returns before any request, and an unknown cause id leaves the
        /// comment as given.
        /// </summary>
        public void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            var onlineOrder = onlineService.OnlineOrders.Find(o => o.Id == onlineOrderId);

            if (onlineOrder == null)
            {
                return;
            }

            var cause = onlineService.CauseOfRejects.Find(r => r.Id == causeOfRejectId);
            if (cause != null)
            {
                // String concatenation treats a null comment as empty. For example, comment "late"
                // with cause "closed" gives "late closed", and a null comment with the same cause
                // gives " closed".
                comment = comment + " " + cause.Cause;
            }

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                // EscapeDataString percent-encodes spaces and non-ASCII text so the comment
                // survives in the query string, and a null comment becomes an empty value.
                var requesturl = $"{_websiteAddress}/api/App/RejectOrder?id={onlineOrder.ForeignId.GetValueOrDefault()}&comment={Uri.EscapeDataString(comment ?? string.Empty)}";
                var formFields = new Dictionary<string, string>();

                var req = new FormUrlEncodedContent(formFields);
                HttpResponseMessage response = client.PostAsync(requesturl, req).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    ZennenexOnlineResult result = JsonConvert.DeserializeObject<ZennenexOnlineResult>(jsonString);

                    if (!result.IsSuccess)
                    {
                        throw new Exception(result.Message);
                    }
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Only Login runs here. A second call after a successful login does nothing, because Login
        /// checks _isConnected first.
        /// </summary>
        public void StartConnection(OnlineService onlineService)
        {
            Login(onlineService);
        }

        /// <summary>
        /// Sends the whole menu of one interface in a single JSON post. The shift, category and
        /// ware are loaded eagerly so the mapping below can read them without further queries.
        /// Nothing is sent if any item lacks a shift.
        /// </summary>
        public void UpdateMenu(int interfaceId, OnlineService onlineService)
        {
            var menus = onlineService.OnlineMenus.FindWhere(m => m.OnlineInterfaceId == interfaceId)
                            .Include(m => m.OnlineMenuShift)
                            .Include(o => o.OnlineCategory)
                            .Include(o => o.WARE).ToList();

            // Checked before any mapping, so a partial menu is never posted. Each item's shift
            // supplies its weekday flags and its From/To time window.
            if (menus.Any(m => !m.OnlineMenuShiftId.HasValue))
                throw new Exception("شیفت برخی از غذاها مشخص نشده است.");

            var postMenu = new List<ZennenexOnlineStoreMenuViewModel>();
            foreach (var menu in menus)
            {
                // A missing category becomes id 0 with a null name, and a missing price or
                // discount becomes 0. Tax is the ware's TaxPercent only when UseFactureTax is true
                // and 0 otherwise; UseFactureTax true with a null TaxPercent also gives 0.
                postMenu.Add(new ZennenexOnlineStoreMenuViewModel()
                {
                    CategoryId = menu.OnlineCategory?.Id ?? 0,
                    CategoryName = menu.OnlineCategory?.Name,
                    WareId = menu.WARE.WARE_ID,
                    WareName = menu.WARE.WARE_NAME_VC,
                    Price = menu.Price ?? 0,
                    TaxPercent = menu.WARE.UseFactureTax == true ? menu.WARE.TaxPercent ?? 0 : 0,
                    Discount = menu.Discount ?? 0,
                    Description = menu.Description,
                    Status = menu.Status,
                    Mon = menu.OnlineMenuShift.Mon,
                    Tue = menu.OnlineMenuShift.Tue,
                    Wed = menu.OnlineMenuShift.Wed,
                    Thu = menu.OnlineMenuShift.Thu,
                    Fri = menu.OnlineMenuShift.Fri,
                    Sat = menu.OnlineMenuShift.Sat,
                    Sun = menu.OnlineMenuShift.Sun,
                    FromTime = menu.OnlineMenuShift.FromTime,
                    ToTime = menu.OnlineMenuShift.ToTime,
                });
            }

            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(_websiteAddress);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                //Syncronous
                var postTask = client.PostAsJsonAsync("/api/v1/Order/CreateProduct", postMenu);

                // Waits for the JSON post to finish before reading the response.
                postTask.Wait();
                HttpResponseMessage response = postTask.Result;

                // Unlike the form-based calls, the body is read before the status is checked. An
                // error response therefore has to deserialize into a result object, and a null
                // result throws before the status is looked at.
                var sendAllProductCategoriesResult = response.Content.ReadAsAsync<ZennenexOnlineResult>().Result;

                if (sendAllProductCategoriesResult == null)
                    throw new Exception("The response SendAllProductCategories ResultDto is null");

                // IsSuccessStatusCode accepts any 2xx code here, while the other requests require
                // exactly 200.
                if (response.IsSuccessStatusCode)
                {
                    if (!sendAllProductCategoriesResult.IsSuccess)
                    {
                        throw new Exception(sendAllProductCategoriesResult.Message);
                    }
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Stops early when already connected. Returns without error, leaving _isConnected false,
        /// when the EleFood interface is inactive or its OnlineStatus is Offline. Throws when the
        /// username, password or website address is empty. The credentials are posted as the form
        /// fields username and password, with no bearer header.
        /// </summary>
        private void Login(OnlineService onlineService)
        {
            if (_isConnected)
                return;

            // This lookup has no IsActive filter, unlike the request methods; activity is checked
            // on the next line instead.
            var interfaceKargozari = onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.EleFood);

            if (interfaceKargozari.IsActive != true || interfaceKargozari.OnlineStatus == (byte)StoreStatusType.Offline)
                return;

            if (string.IsNullOrEmpty(interfaceKargozari.Username.Trim()) || string.IsNullOrEmpty(interfaceKargozari.Password) || string.IsNullOrEmpty(interfaceKargozari.WebsiteAddress))
            {
                throw new Exception("لطفا نام کاربری یا رمزعبور و یا ادرس وب سایت را در جدول آنلاین اینترفیس ست بفرمایید");
            }

            _websiteAddress = interfaceKargozari.WebsiteAddress;

            // Removes one trailing slash so appended paths get a single slash. For example, an
            // address ending in "shop/" becomes one ending in "shop", while one ending in "shop//"
            // keeps a single slash.
            if (_websiteAddress[_websiteAddress.Length - 1] == '/')
            {
                _websiteAddress = _websiteAddress.Remove(_websiteAddress.Length - 1);
            }

            using (HttpClient client = new HttpClient())
            {
                var requesturl = _websiteAddress + "/api/Auth/GetToken";
                var formFields = new Dictionary<string, string> { { "username", interfaceKargozari.Username }, { "password", interfaceKargozari.Password } };

                var req = new FormUrlEncodedContent(formFields);
                HttpResponseMessage response = client.PostAsync(requesturl, req).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    ZennenexOnlineToken tokenResult = JsonConvert.DeserializeObject<ZennenexOnlineToken>(jsonString);
                    // Only Access_Token is read from the reply. The flag is set after the token,
                    // so once _isConnected is true the token has already been assigned.
                    _token = tokenResult.Access_Token;

                    _isConnected = true;
                }
                else
                {
                    throw new Exception(" عدم ارتباط با سرور. کد وضعیت : " + response.StatusCode.ToString());
                }
            }
        }
    }


    /// <summary>
    /// Deserialization target for the GetToken reply; only Access_Token is mapped.
    /// </summary>
    class ZennenexOnlineToken
    {
        public string Access_Token { get; set; }
    }

    /// <summary>
    /// Shared reply shape for the action endpoints: IsSuccess decides whether the caller throws,
    /// and Message becomes the exception text.
    /// </summary>
    class ZennenexOnlineResult
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }
    }
}
