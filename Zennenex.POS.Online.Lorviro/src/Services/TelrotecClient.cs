/*
 * Connects the POS to an online ordering marketplace and moves orders, menu items and product
 * availability between local records and the remote OrderManager, MenuManager and VendorManager
 * calls. Login runs from StartConnection, from UpdateMenu or after a refresh token expires. It
 * signs in with the first active VelraBex interface's credentials, stores the tokens and broker
 * settings, opens a broker client and subscribes to its callbacks. Those callbacks then update the
 * connected flag and the access token and pass alerts on through events. Order operations find the
 * marketplace record linked to a local order, call the remote service with the stored vendorId and
 * token pair, and update local rows once the call succeeds. Accepting an order also creates or
 * edits the sales invoice (facture), and all instance state is shared across methods.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.SettingController.Business.Shared;
using LogManager = Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using VMSCore.Business;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace Zennenex.POS.Online.Lorviro.Services
{
    public class TelrotecClient : IOnlineClient
    {
        /// <summary>
        /// Sent with refreshToken as a tuple on every order call. Login sets it, and the
        /// ChangeToken callback replaces it while refreshToken stays as Login left it.
        /// </summary>
        private string accessToken;
        private int brokerPort;
        private string brokerType;
        private string brokerUrl;
        /// <summary>
        /// Broker client created by Login. When Login runs again, the old instance's callbacks are
        /// detached before it is replaced.
        /// </summary>
        private MqttClient client;
        private string clientId;
        /// <summary>
        /// Set to true only at the end of a fully successful Login. The broker's network callback
        /// overwrites it, and an expired refresh token clears it so that Login will run again.
        /// </summary>
        private bool _isConnected;
        private string merchant;
        private string mqttPass;
        private string refreshToken;
        private int userId;
        private string userName;
        /// <summary>
        /// Vendor id from the first entry of the login response's vendor list. It stays 0 until a
        /// login succeeds.
        /// </summary>
        private int vendorId;
        /// <summary>
        /// Resolved once per instance. Its GlobalSettings.CustomerId identifies the store in every
        /// MenuManager call.
        /// </summary>
        private readonly ISettingControllerService _settingController;

        public event EventHandler<OnlineOrderEventArgs> NewOrderReceived;
        public event EventHandler<OnlineOrderEventArgs> NewOrderAccepted;
        /// <summary>
        /// Raised from the broker's network callback after _isConnected has been updated, so
        /// handlers see the new value.
        /// </summary>
        public event EventHandler<EventArgs> ConnectionStatusChanged;
        public event EventHandler<MessageReceivedEventArgs> NewMessageReceived;

        public TelrotecClient()
        {
            _settingController = Controller.GetService<ISettingControllerService>();
        }

        /// <summary>
        /// Both arguments are ignored; the result is the flag cached by Login and the network
        /// callback.
        /// </summary>
        public bool IsConnected(int interfaceId, OnlineService onlineService)
        {
            return _isConnected;
        }

        public void StartConnection(OnlineService onlineService)
        {
            // Does nothing unless an interface of type VelraBex is marked active. Login itself
            // returns at once if already connected.
            if (onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true) != null)
            {
                Login(onlineService);
            }
        }

        public void PickOrder(int onlineOrderId, OnlineService onlineService)
        {
            var telrotecOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrderId == onlineOrderId);
            // Ends the call when there is no marketplace record for the order or the order has
            // already been picked, so a second call makes no remote request.
            if (telrotecOrder == null || telrotecOrder.PickDate != null) return;
            var result = OrderManager.PickOrder(telrotecOrder.OrderCode, userId, vendorId, DEVICE_ID, new Tuple<string, String>(accessToken, refreshToken));
            // PickDate is stored only when both the transport status and the service response are
            // true; otherwise the order stays unpicked and can be retried.
            if (result.Status && result.Response)
            {
                telrotecOrder.PickDate = DateTime.Now;
                onlineService.VelrabexOrders.Update(telrotecOrder);
            }
        }

        public void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            var r = onlineService.Regions.Find(x => x.REGION_ID == regionId);
            // Converts the region row into the delivery Region model. REGION_MEMBER_PRICE_IN
            // becomes DeliveryPaymentPrice and REGION_FACTURE_OUTPUT_PRICE_IN becomes
            // DriverSharePrice. An unknown regionId gives a null region, which the overload treats
            // as no region.
            var region = r == null ? null : new POS.Model.Delivery.EntityModels.Region { Id = r.REGION_ID, DeliveryPaymentPrice = r.REGION_MEMBER_PRICE_IN, DriverSharePrice = r.REGION_FACTURE_OUTPUT_PRICE_IN };
            AcceptOrder(onlineService.OnlineOrders.Find(o => o.Id == onlineOrderId), region, deliveryPrice, totalPrice, preparationTime, deliveryTime, onlineService);
        }

        /// <summary>
        /// The remote accept runs first and throws on failure, so no facture is written for an
        /// order the marketplace refused. After that come the facture, the accept stamp and the
        /// member's region. It returns true whenever it completes, and every failure surfaces as an
        /// exception.
        /// </summary>
        public bool AcceptOrder(OnlineOrder order, POS.Model.Delivery.EntityModels.Region region,
                              int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime,
                              OnlineService onlineService)
        {
            // Loads the marketplace record with its OnlineOrder navigation included, because the
            // steps below read and write through it.
            var telrotecOrder = onlineService.VelrabexOrders.GetSingle(o => o.OnlineOrderId == order.Id, "OnlineOrder");

            if (telrotecOrder == null || telrotecOrder.OnlineOrder == null)
            {
                throw new Exception("telrotecOrder or telrotecOrder.OnlineOrder is null");
            }

            AcceptTelrotecOrder(telrotecOrder, deliveryPrice, totalPrice, order.Id, deliveryTime, preparationTime);
            var newOrUpdatedFactureId = AddOrUpdateFacture(telrotecOrder, region);

            // The new or edited facture id is written to both the caller's order object and the
            // tracked OnlineOrder, so that the caller sees it and the Update below persists it.
            order.FactureId = newOrUpdatedFactureId;
            telrotecOrder.OnlineOrder.FactureId = newOrUpdatedFactureId;
            telrotecOrder.AcceptDate = GetMiladiAddHourDateTime(0);
            telrotecOrder.AcceptorComputerName = Environment.MachineName;
            telrotecOrder.OnlineOrder.OrderStatus = (int)OrderStatusType.AcceptedByOperator;

            onlineService.VelrabexOrders.Update(telrotecOrder);

            // The member's region is updated only for a real region (Id above 0). It is
            // overwritten when the stored REGION_ID is unset or different, and the delivery
            // payment and driver share prices are copied along with it.
            if (region != null && region.Id > 0)
            {
                var memberId = telrotecOrder.OnlineOrder.MemberId;
                int mId = memberId.GetValueOrDefault();
                var member = onlineService.Members.GetSingle(m => m.MEMBER_ID == mId);

                if (member != null)
                {
                    memberId = member.REGION_ID;
                    int regionId = region.Id;
                    if (memberId.GetValueOrDefault() != regionId || !memberId.HasValue)
                    {
                        member.REGION_ID = region.Id;
                        member.MEMBER_DELIVERY_PAYMENT_IN = region.DeliveryPaymentPrice;
                        member.MEMBER_FACTURE_OUTPUT_PRICE_IN = region.DriverSharePrice;
                        onlineService.Members.Update(member);
                    }
                }
            }

            // Reached only when no step threw.
            return true;
        }

        private void AcceptTelrotecOrder(OnlineOrdersVelrabex telrotecOrder,
                                      int deliveryPrice,
                                      int totalPrice,
                                      int onlineOrderId,
                                      int deliveryTime,
                                      int preparationTime)
        {
            // The totalPrice argument is replaced. The new total is the stored order price plus
            // the change the operator made to the delivery price. Example: stored Price 500000 and
            // DeliveryPrice 50000 with an operator delivery price of 70000 give a difference of
            // 20000 and a total of 520000.
            var priceDiff = deliveryPrice - (int)telrotecOrder.DeliveryPrice;
            totalPrice = (int)telrotecOrder.Price + priceDiff;
            // Every amount is divided by 10 with integer division before it is sent, so 70000
            // becomes 7000 and 520000 becomes 52000. Any remainder digits are dropped.
            var result = OrderManager.AcceptOrder(vendorId,
                                                  telrotecOrder.OrderCode,
                                                  deliveryPrice / 10,
                                                  (int)telrotecOrder.PackingPrice / 10,
                                                  totalPrice / 10,
                                                  0,
                                                  deliveryTime,
                                                  preparationTime,
                                                  telrotecOrder.AddressId,
                                                  telrotecOrder.OnlineOrder.MemberId.ToString(),
                                                  DEVICE_TYPE, 
                                                  new Tuple<string, String>(accessToken, refreshToken));
            // Throws with the remote code and message, which stops AcceptOrder before any local
            // change.
            if (!result.Status || !result.Response)
            {
                throw new Exception("Accept order failed." + Environment.NewLine + string.Format("Code: {0} - Message: {1}", result.Code, result.Message));
            }
        }

        public void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            var telrotecOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrderId == onlineOrderId);
            if (telrotecOrder == null) return;
            // Translates the local cause id into the marketplace's ExternalId, which is what the
            // remote call expects.
            int? reasonId = onlineService.CauseOfRejects.Find(c => c.Id == causeOfRejectId).ExternalId;
            var result = OrderManager.NeedForCallOrder(vendorId, telrotecOrder.OrderCode, reasonId.Value, comment, new Tuple<string, String>(accessToken, refreshToken));

            // On remote failure it returns without changing anything, so the order still shows as
            // not rejected.
            if (!result.Status || !result.Response) return;

            // The rejection details are stored on the marketplace record, and the comment is
            // copied to the online order. OrderStatus is left unchanged here, unlike
            // RejectAcceptedOrder.
            telrotecOrder.RejectDate = DateTime.Now;
            telrotecOrder.RejectReasonId = reasonId;
            telrotecOrder.RejectComment = comment;
            telrotecOrder.OnlineOrder.CauseOfRejectComment = comment;
            onlineService.VelrabexOrders.Update(telrotecOrder);
        }

        public void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            // An accepted order is found by the facture created when it was accepted, not by its
            // online order id.
            var telrotecOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrder.FactureId == factureId);
            var reasonId = onlineService.CauseOfRejects.Find(c => c.Id == causeOfRejectId).ExternalId;
            if (telrotecOrder == null)
            {
                return;
            }

            // Only a contact request is sent to the marketplace for an order that was already
            // accepted. Its result is not checked, and the local rejection below is written either
            // way.
            VendorManager.ContactUs(vendorId);

            telrotecOrder.RejectDate = DateTime.Now;
            telrotecOrder.RejectReasonId = reasonId;
            telrotecOrder.RejectComment = comment;
            telrotecOrder.OnlineOrder.OrderStatus = (int)OrderStatusType.RejectedByOperator;
            telrotecOrder.OnlineOrder.CauseOfRejectComment = comment;
            onlineService.VelrabexOrders.Update(telrotecOrder);
        }

        public void OrderIsReady(int factureId, OnlineService onlineService)
        {
            // Looks up the order by facture id, as RejectAcceptedOrder does. An order that was
            // never accepted has no facture and is silently skipped.
            var telrotecOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrder.FactureId == factureId);

            if (telrotecOrder == null)

            {
                return;
            }

            // Only the order code is sent, and the result of the call is not examined.
            OrderManager.OrderIsReady(telrotecOrder.OrderCode);
        }

        /// <summary>
        /// Does nothing when no Velrabex interface is active. A marketplace error is raised as an
        /// exception.
        /// </summary>
        public void ActivateWare(int wareId, OnlineService onlineService)

        {
            if (onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true) == null)
            {
                return;
            }

            // A one-item list is sent, because the menu API works on lists of ware ids.
            string customerId = _settingController.GlobalSettings.CustomerId;
            var result = MenuManager.ActiveProducts(new List<int> { wareId }, customerId);

            if (!result.Status)
            {
                throw new Exception(string.Format("Error on activating product for Velrabex. Error Code: {0} - Message: {1}", result.Code, result.Message));
            }
        }

        /// <summary>
        /// Deactivates the ware temporarily; the overload's forever flag is false.
        /// </summary>
        public void DeactivateWare(int wareId, OnlineService onlineService)
        {
            DeactivateWare(wareId, false, onlineService);
        }

        public void DeactivateWare(int wareId, bool forever, OnlineService onlineService)
        {
            if (onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex
                                                   && i.IsActive == true) == null)
            {
                return;
            }

            string customerId = _settingController.GlobalSettings.CustomerId;
            // The forever flag is passed to the remote call as it stands. UpdateMenu uses true for
            // wares with Status 2 and false for Status 1.
            var result = MenuManager.DeactiveProducts(new List<int> { wareId }, customerId, forever);

            if (!result.Status)
            {
                throw new Exception(string.Format("Error on activating product for Velrabex. Error Code: {0} - Message: {1}", result.Code, result.Message));
            }
        }

        public void ContactUs(int interfaceId, OnlineService onlineService)
        {
            // interfaceId is ignored, and the request is made for the vendor stored by Login.
            var result = VendorManager.ContactUs(vendorId);
            if (!result.Status)
            {
                throw new Exception(string.Format("Error on requesting ContactUs to Velrabex. Error Code: {0} - Message: {1}", result.Code, result.Message));
            }
        }

        public void RefereshOrders(OnlineService onlineService)
        {
        }

        public List<OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService)
        {
            // onlineOrderId is ignored. The result is every cause whose InterfaceId equals the
            // numeric value of OnlineInterfaceType.VelraBex.
            return onlineService.CauseOfRejects.FindWhere(c => c.InterfaceId == (int)OnlineInterfaceType.VelraBex).ToList();
        }

        public void UpdateMenu(int interfaceId, OnlineService onlineService)
        {
            // Pushes the local menu for the given interface to the marketplace, then brings the
            // remote active and inactive flags into line with local Status values: 0 is active, 1
            // is temporarily inactive and 2 is permanently inactive.
            var menu = onlineService.OnlineMenus.FindWhere(m => m.OnlineInterfaceId == interfaceId);

            // Every item needs a shift before anything is sent, because GetProductSchedules reads
            // the shift's day flags.
            if (menu.Any(m => m.OnlineMenuShiftId == null))
            {
                throw new Exception("شیفت برخی از غذاها مشخص نشده است.");
            }

            var clientCategories = new List<ClientCategory>();
            var clientProducts = new List<ClientProduct>();

            foreach (var menuItem in menu)
            {
                // Each category is added once, keyed by OnlineCategoryId. An item with no category
                // still becomes a product, with CategoryId 0.
                if (menuItem.OnlineCategory != null && clientCategories.All(c => c.CategoryId != menuItem.OnlineCategoryId))
                {
                    clientCategories.Add(new ClientCategory
                    { CategoryId = menuItem.OnlineCategory.Id, Title = menuItem.OnlineCategory.Name });
                }

                var clientProduct = new ClientProduct
                {
                    ProductId = menuItem.WareId,
                    CategoryId = menuItem.OnlineCategoryId.GetValueOrDefault(),
                    Title = menuItem.WARE.WARE_NAME_VC,
                    Description = menuItem.Description ?? "",
                    ContainerPrice = menuItem.PackingPrice.GetValueOrDefault() / 10,
                    Price = menuItem.Price.GetValueOrDefault() / 10,
                    Schedules = GetProductSchedules(menuItem)
                };

                clientProducts.Add(clientProduct);
            }

            // Login logs most failures and returns without throwing, so the menu calls below still
            // run after a failed login.
            if (!_isConnected)
            {
                Login(onlineService);
            }

            string customerId = _settingController.GlobalSettings.CustomerId;
            // Categories are sent before products so that each product's CategoryId already exists
            // remotely. Each step throws its remote message on failure.
            var categoryResult = MenuManager.UpdateCategory(customerId, clientCategories);

            if (!categoryResult.Status)
            {
                throw new Exception(categoryResult.Message);
            }

            var productResult = MenuManager.UpdateProduct(customerId, clientProducts);

            if (!productResult.Status)
            {
                throw new Exception(productResult.Message);
            }

            var vendorCategories = new List<VendorCategory>();
            var vendorProducts = new List<VendorProduct>();

            // The remote menu is read back to find categories and products the marketplace holds
            // but the local menu no longer lists.
            var menuResult = MenuManager.GetMenu(customerId);

            if (!menuResult.Status)
            {
                throw new Exception(menuResult.Message);
            }

            if (menuResult.Status && menuResult.Response != null)
            {
                vendorCategories = menuResult.Response;
                foreach (var vendorCategory in vendorCategories)
                {
                    vendorProducts.AddRange(vendorCategory.VendorProducts);
                }
            }

            // Every category built above counts as active. Only Status 0 items are active
            // products.
            var activeCategoryIds = clientCategories.Select(c => c.CategoryId).ToList();
            var activeProductIds = menu.Where(p => p.Status == 0).Select(p => p.WareId).ToList();
            var deactiveCategoryIds = vendorCategories.Where(c => !activeCategoryIds.Contains(c.CategoryId))
                                                      .Select(c => c.CategoryId).ToList();
            // A remote product is marked for deactivation when it is not an active local product.
            // Example: local wares 1 (Status 0), 2 (Status 1) and 3 (Status 2) with remote
            // products 1, 2, 3 and 4 give the list 2, 3, 4.
            var deactiveProductIds = vendorProducts.Where(p => !activeProductIds.Contains(p.Id))
                                                   .Select(p => p.Id).ToList();

            foreach (var deactiveCategoryId in deactiveCategoryIds)
            {
                // Results of the deactivate and activate calls from here on are not checked.
                MenuManager.DeactiveCategory(customerId, deactiveCategoryId);
            }

            var deactiveProductIdForever = menu.Where(p => p.Status == 2).Select(p => p.WareId).ToList();
            var deactiveProductIdTemporary = menu.Where(p => p.Status == 1).Select(p => p.WareId).ToList();
            MenuManager.DeactiveProducts(deactiveProductIdForever, customerId, true);
            MenuManager.DeactiveProducts(deactiveProductIdTemporary, customerId, false);
            // Continuing the example: 3 is deactivated forever and 2 temporarily. The remaining 4,
            // which exists only remotely, is also deactivated forever.
            MenuManager.DeactiveProducts(deactiveProductIds.Except(deactiveProductIdForever).Except(deactiveProductIdTemporary).ToList(), customerId, true);

            foreach (var activeCategoryId in activeCategoryIds)
            {
                MenuManager.ActiveCategory(customerId, activeCategoryId);
            }

            // Activates only Status 0 wares. None of them are in the deactivation lists, so the
            // two sets do not overlap.
            MenuManager.ActiveProducts(activeProductIds.ToList(), customerId);
        }

        //*************************************PRIVATE METHODS************************************

        private void client_NetworkConnected(bool isConnected)
        {
            // The flag is stored before the event is raised, so listeners that call IsConnected
            // get the new state.
            _isConnected = isConnected;
            OnConnectionStatusChanged();
        }

        /// <summary>
        /// Alerts are tagged with the first active Velrabex interface. With no active interface,
        /// FirstOrDefault returns null and reading OnlineInterfaceId throws.
        /// </summary>
        private void client_PushAlert(AlertVendor alert)
        {
            // The callback has no caller's OnlineService, so it opens its own context. It raises
            // the event inside the using block, and the context is disposed after the handlers
            // return.
            using (var context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                var onlineService = new OnlineService(context);
                var interfaceId = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex
                                                                          && i.IsActive == true).FirstOrDefault()
                                                                          .OnlineInterfaceId;
                OnNewMessageReceived(new MessageReceivedEventArgs(interfaceId, alert.Message));
            }
        }

        private void baseInfo_ChangeToken(string newAccessToken)
        {
            // Only the access token changes. Later order calls send the new token with the refresh
            // token stored at login.
            accessToken = newAccessToken;
        }

        /// <summary>
        /// An expired refresh token forces a full login on a fresh context. The connected flag is
        /// cleared first so Login does not return early.
        /// </summary>
        private void baseInfo_ExpiredRefreshToken(bool isExpired)
        {
            if (!isExpired)
            {
                return;
            }

            using (var context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                var onlineService = new OnlineService(context);
                _isConnected = false;
                Login(onlineService);
            }
        }

        private void OnConnectionStatusChanged()
        {
            // Raised with empty EventArgs, so listeners read the state through IsConnected.
            ConnectionStatusChanged?.Invoke(this, new EventArgs());
        }

        private void OnNewMessageReceived(MessageReceivedEventArgs args)
        {
            NewMessageReceived?.Invoke(this, args);
        }

        private void Login(OnlineService onlineService)
        {
            // A no-op while connected, which lets StartConnection and UpdateMenu call it freely.
            if (_isConnected)
            {
                return;
            }

            OnlineInterface _interface = onlineService.Interfaces.Find(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true);
            // This is the only failure that throws. Every later failure logs and returns with
            // _isConnected still false.
            if (_interface == null)
            {
                LogManager.Logger.SaveError(new Exception("There is no active OnlineInterface for velrabex"),
                    MethodBase.GetCurrentMethod());
                throw new Exception("There is no active OnlineInterface for velrabex");
            }

            if (string.IsNullOrEmpty(_interface.Username.Trim()) || string.IsNullOrEmpty(_interface.Password))
            {
                LogManager.Logger.SaveError(new Exception("Velrabex userame or password is not set"),
                    MethodBase.GetCurrentMethod());
                return;
            }

            BaseInfo.SetCustomer("ZENNENEX");
            var result = VendorManager.Login(_interface.Username, _interface.Password, DEVICE_ID, DEVICE_TYPE);

            if (!result.Status)
            {
                LogManager.Logger.SaveError(new Exception("Login failed. Message: " + result.Message),
                    MethodBase.GetCurrentMethod());
                return;
            }

            // Only the first vendor in the response is used. An empty list leaves the earlier
            // credentials in place.
            if (result.Response.VendorList.Count == 0)
            {
                LogManager.Logger.SaveError(new Exception("No vendor sent from the server."),
                    MethodBase.GetCurrentMethod());
                return;
            }

            vendorId = result.Response.VendorList[0].Vendor.Id;
            accessToken = result.Response.Token;
            brokerType = result.Response.VendorList[0].Vendor.BrokerType;
            brokerUrl = result.Response.VendorList[0].Vendor.BrokerUrl;
            clientId = result.Response.ClientId;
            merchant = result.Response.VendorList[0].Vendor.Merchant;
            refreshToken = result.Response.RefreshToken;
            userId = result.Response.User.Id;
            userName = result.Response.User.UserName;
            mqttPass = result.Response.MqttPassword;
            brokerPort = result.Response.VendorList[0].Vendor.BrokerPort;

            // Detaches this instance from the previous client's callbacks before the reference is
            // replaced.
            if (client != null)
            {
                UnsubscribeFromEvents();
            }

            client = new MqttClient(vendorId.ToString(), userName, mqttPass, brokerType,
                                    brokerUrl, brokerPort, clientId, merchant, DEVICE_ID);

            // A failed connect leaves the new client assigned but with no callbacks attached.
            if (!client.Connect())
            {
                LogManager.Logger.SaveError(new Exception("Connection Failed."),
                    MethodBase.GetCurrentMethod());
                return;
            }

            var setVendorInfoResult = VendorManager.SetVendorInfo(result.Response.VendorList[0].Vendor.Id, DEVICE_ID, DEVICE_TYPE, brokerType);
            // Only the Response flag is checked here; Status is not.
            if (!setVendorInfoResult.Response)
            {
                LogManager.Logger.SaveError(new Exception(string.Format("Error on setting vendor info for Velrabex. Error Code: {0} - Message: {1}", setVendorInfoResult.Code, setVendorInfoResult.Message)),
                    MethodBase.GetCurrentMethod());
                return;
            }

            // Subscribing comes just before the flag is set, so callbacks reach this instance only
            // after a complete login.
            SubscribeOnEvents();
            _isConnected = true;
        }

        private void SubscribeOnEvents()
        {
            // ChangeToken and ExpiredRefreshToken are attached through the BaseInfo type, while
            // the network and alert callbacks belong to the client instance created in Login.
            BaseInfo.ChangeToken += new Action<string>(baseInfo_ChangeToken);
            BaseInfo.ExpiredRefreshToken += new Action<bool>(baseInfo_ExpiredRefreshToken);
            client.NetworkConnected += new Action<bool>(client_NetworkConnected);
            client.PushAlert += new Action<AlertVendor>(client_PushAlert);
        }

        private void UnsubscribeFromEvents()
        {
            // Removal works with new delegate instances because delegate equality compares the
            // target object and the method. Only the client's two callbacks are detached.
            client.NetworkConnected -= new Action<bool>(client_NetworkConnected);
            client.PushAlert -= new Action<AlertVendor>(client_PushAlert);
        }

        private int AddOrUpdateFacture(
            OnlineOrdersVelrabex telrotecOrder,
            POS.Model.Delivery.EntityModels.Region region)
        {
            // Services are resolved on each call, not held as fields.
            var factureService = Controller.GetService<POS.Sales.Business.Shared.IFactureService>();
            var securityService = Controller.GetService<POS.Security.Business.Shared.ISecurityService>();
            var financialService = Controller.GetService<Zennenex.Accounting.Business.Shared.IFinancialYearService>();

            // The goods total is the sum of Price × Quantity over all order details.
            var price = telrotecOrder.OnlineOrder.OnlineOrderDetails.Sum(p => p.Price * p.Quantity);
            var discountPercent = telrotecOrder.OnlineOrder.DiscountPrice * 100;
            if (discountPercent > 0)
            {
                // The discount becomes a percentage of the goods total. Example: DiscountPrice
                // 20000 on a total of 200000 gives 2000000 / 200000 = 10. A zero total gives 0
                // instead of dividing.
                discountPercent = price != 0 ? discountPercent / price : 0;
            }

            var newFacture = new POS.Model.Sales.EntityModels.Facture
            {
                Address = telrotecOrder.UserAddress,
                DeliveryPaymentDiscountPrice = 0,
                DeliveryPaymentPrice = (int)telrotecOrder.DeliveryPrice,
                Descriptions = telrotecOrder.Comment,
                DescriptionsTotalPrice = 0,
                DriverSharePrice = region?.Id > 1 ? region.DriverSharePrice.GetValueOrDefault() : 0,
                EarnestMoneyPrice = 0,
                ExtraPaymentPrice = 0,
                FactureOutputId = 1,
                FacturePrintCount = 0,
                FinancialYearId = financialService.GetSingle(f => f.IsActive == true).Id,
                HasDiscountGroup = false,
                IsDebit = false,
                IsDeleted = false,
                IsDelivered = false,
                IsReserved = false,
                IsSavedForAccounting = false,
                KitchenDescription = telrotecOrder.Comment,
                MemberId = telrotecOrder.OnlineOrder.MemberId.GetValueOrDefault(),
                OrderPrintCount = 0,
                PaidOffByBankPosPrice = 0,
                PaidOffByCompanyCardPrice = 0,
                ServiceKind = telrotecOrder.InPlaceDelivery ? Model.Sales.Enums.ServiceType.Delivery : Model.Sales.Enums.ServiceType.Packaging,
                TotalPrint = 0,
                UserId = securityService.CurrentUser.Id,
                WareDefaultDiscountTotalPrice = 0,
                DiscountPrice = telrotecOrder.OnlineOrder.DiscountPrice,
                DiscountPercent = discountPercent,
                WaresTotalPrice = price,
                ServiceTaxPrice = (int)telrotecOrder.PackingPrice,
                ServiceTaxPercent = (int)telrotecOrder.PackingPrice,
                TaxPrice = telrotecOrder.OnlineOrder.TaxPrice,
                TotalPrice = telrotecOrder.OnlineOrder.TotalPrice,
                DeliveryPaymentTaxPrice = telrotecOrder.HasDeliveryPriceTax ? (int)(telrotecOrder.DeliveryPrice * telrotecOrder.Tax) : 0
            };

            // Cash orders are marked paid off now by the current user; every other payment type is
            // left unpaid.
            if (telrotecOrder.PaymentTypeId == 1) // Cash
            {
                newFacture.IsPaidOff = true;
                newFacture.PayoffDate = DateTime.Now;
                newFacture.PayoffUserId = securityService.CurrentUser.Id;
            }
            else
            {
                newFacture.IsPaidOff = false;
            }

            newFacture.SourceTypeId = 5; //Online Sales

            // A discount source is recorded only when the order has a non-zero DiscountValue.
            newFacture.DiscountSourceTypeId = (telrotecOrder.DiscountValue == 0 ? null : (POS.Model.Discount.Enums.DiscountSourceType?)POS.Model.Discount.Enums.DiscountSourceType.OnlineDiscount);

            // The difference between the marketplace price and the local total. Example: Price
            // 520000 and TotalPrice 519500 give 500.
            newFacture.RoundedPrice = (int)telrotecOrder.Price - telrotecOrder.OnlineOrder.TotalPrice;

            //Add Details
            int rowNumber = 1;

            // ToList runs the projection immediately, so rows are numbered 1, 2, 3… in detail
            // order. Quantities are stored negated.
            newFacture.FactureContainers = telrotecOrder.OnlineOrder.OnlineOrderDetails.Select(p => new POS.Model.Sales.EntityModels.FactureContainer
            {
                DefaultDiscountPercent = 0,
                DefaultDiscountPrice = 0,
                DefaultWareCategoryDiscountPercent = 0,
                DefaultWareCategoryDiscountPrice = 0,
                DescriptionPrice = 0,
                DiscountPercent = discountPercent,
                Descriptions = p.Description,
                DiscountPrice = p.DiscountPrice,
                MenuId = 1,
                ServiceTaxPercent = 0,
                ServiceTaxPrice = 0,
                Quantity = -p.Quantity,
                RowNumber = rowNumber++,
                TaxPercent = (int)(telrotecOrder.Tax * 100),
                TaxPrice = (int) (p.Quantity.GetValueOrDefault()*p.Price.GetValueOrDefault()*telrotecOrder.Tax),
                UnitPrice = p.Price,
                UsePrice2 = false,
                WareId = p.WareId
            }).ToList();

            // An order with a facture id is edited in place rather than duplicated. The stored
            // facture has to exist, or this throws.
            if (telrotecOrder.OnlineOrder != null && telrotecOrder.OnlineOrder.FactureId > 0)
            {
                int factureId = telrotecOrder.OnlineOrder.FactureId.GetValueOrDefault();
                var facture = factureService.GetSingle(f => f.Id == factureId);
                if (facture == null)
                {
                    throw new Exception(string.Format("facture {0} is null", factureId));
                }

                newFacture.Id = factureId;
                // The stored RowRevision is copied to the replacement facture object before the
                // edit.
                newFacture.RowRevision = facture.RowRevision;
                foreach (var factureContainer in newFacture.FactureContainers)
                {
                    // Each container is pointed at the existing facture before the edit.
                    factureContainer.FactureId = factureId;
                }

                factureService.EditWithContainers(newFacture, securityService.CurrentUser.Id);
                factureService.UpdateKitchenMonitorData(newFacture.Id);
            }
            else
            {
                // New factures go through CreateNewInvoice. The id returned below is whatever
                // newFacture.Id holds after that call.
                factureService.CreateNewInvoice(newFacture);
                factureService.SaveKitchenMonitorData(newFacture.Id);
            }

            return newFacture.Id;
        }

        private DateTime GetMiladiAddHourDateTime(int hour)
        {
            // With 0 hours, which is how AcceptOrder calls it, this is the current local time.
            return new System.Globalization.GregorianCalendar().AddHours(DateTime.Now, hour);
        }

        private List<Schedule> GetProductSchedules(OnlineMenu menuItem)
        {
            List<Schedule> schedules = new List<Schedule>();
            // Adds one schedule for each day flag that is exactly true, from Saturday through
            // Friday. A null flag counts as false, and a shift with no days gives an empty list.
            if (menuItem.OnlineMenuShift.Sat == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Saturday));
            }

            if (menuItem.OnlineMenuShift.Sun == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Sunday));
            }

            if (menuItem.OnlineMenuShift.Mon == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Monday));
            }

            if (menuItem.OnlineMenuShift.Tue == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Tuesday));
            }

            if (menuItem.OnlineMenuShift.Wed == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Wednseday));
            }

            if (menuItem.OnlineMenuShift.Thu == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Thursday));
            }

            if (menuItem.OnlineMenuShift.Fri == true)
            {
                schedules.Add(GetSchedule(menuItem, Day.Friday));
            }

            return schedules;
        }

        private Schedule GetSchedule(OnlineMenu menuItem, Day day)
        {
            return new Schedule
            {
                Day = (int)day,
                StartTime = menuItem.OnlineMenuShift.HasTimeLim == true ? menuItem.OnlineMenuShift.FromTime + ":00" : "00:00:00",
                StopTime = menuItem.OnlineMenuShift.HasTimeLim == true ? menuItem.OnlineMenuShift.ToTime + ":00" : "23:59:59"
            };
        }

        /// <summary>
        /// Returns true without contacting the marketplace or changing any record.
        /// </summary>
        public bool InvertAcceptOrder(OnlineOrder order, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime,
                              OnlineService onlineService)
        {
            return true;
        }

        #region Constructs
        /// <summary>
        /// Sent with login and pick calls, and passed to the broker client and to SetVendorInfo.
        /// DEVICE_TYPE goes with login, accept and SetVendorInfo.
        /// </summary>
        private static string DEVICE_ID = "Zennenex";
        private static string DEVICE_TYPE = "SEPANDPOS";
        #endregion
    }
}
