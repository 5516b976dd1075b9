/*
 * Connects the POS to an online ordering platform. It logs in through VendorManager, opens an
 * MqttClient, and handles that client's pushed events (new order, failed order, alert, biker name,
 * network status) by writing rows through OnlineService and raising its own events. An incoming
 * order is stored as an OnlineOrder plus an OnlineOrdersVelrabex row and then acknowledged; once
 * this machine has accepted it, it becomes a Facture. The POS calls the public methods to accept,
 * reject, pick or ready orders, sync the menu and toggle wares, and these send the vendor id and
 * tokens that login caches, so login has to succeed first. Amounts are multiplied by 10 when
 * stored locally and divided by 10 when sent back.
 */
namespace Zennenex.POS.Online.Lorviro.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Core;
    using Core.Enums;
    using VMSCore.Business;
    using VMSCore.Helper;
    using VMSCore.ViewModel;
    using Model;
    using Models;
    using OnlineOrdersVelrabex = Models.OnlineOrdersVelrabex;
    using OnlineOrderDetail = Models.OnlineOrderDetail;
    using System.Data;
    using log4net;
    using Security.Business.Shared;
    using Zennenex.POS.SettingController.Business.Shared;
    using Zennenex.Infrastructure;
    using DependencyInjection = Zennenex.Infrastructure.DependencyInjection;
    using Zennenex.POS.Model.Enums;
    using Zennenex.POS.SettingController.Business.Services;
    using Model.Sales.EntityModels;
    using Sales.Business.Shared;
    using Zennenex.POS.Security.Business.Services;
    using System.Security.Cryptography.X509Certificates;
    using Enums;
    using System.Data.Entity;
    using System.Timers;
    using Model.Sales.Enums;
    using Zennenex.Accounting.Business.Services;
    using Zennenex.Accounting.Business.Shared;
    using Zennenex.LegacyInventory.Business.Shared;
    using NLog;
    using System.Globalization;
    using System.Linq.Expressions;

    /// <summary>
    /// One instance holds a single platform session: tokens, vendor id and broker settings that
    /// login fills in and that the event handlers and public IOnlineClient methods read afterwards.
    /// </summary>
    public class VelrabexClient : IOnlineClient
    {
        /// <summary>
        /// A new MqttClient is created on each successful login, and the previous client's handlers
        /// are detached before it is replaced.
        /// </summary>
        private MqttClient _client;
        private ISettingControllerService _settingController;
        private ISecurityService _securityService;

        /// <summary>
        /// Becomes true only after login connects and SetVendorInfo succeeds.
        /// client_NetworkConnected overwrites it on every network change, and it is reset when the
        /// refresh token expires. login returns at once while it is true, and UpdateMenu calls
        /// login while it is false.
        /// </summary>
        public bool _isConnected { get;set; }
        /// <summary>
        /// Filled by updateDeclineReasons with the new and still-present platform reasons.
        /// GetCausesOfReject returns it unchanged, so it stays empty until StartConnection has run
        /// against an active interface.
        /// </summary>
        private List<OnlineCauseOfReject> _causesOfReject { get; set; }

        /// <summary>
        /// Read once in the constructor from the POS user's data and used only in the biker log
        /// line.
        /// </summary>
        private int _currentUserId;
        /// <summary>
        /// Both tokens are sent as a tuple with the OrderManager calls. baseInfo_ChangeToken
        /// replaces the access token whenever the library reports a new one.
        /// </summary>
        private string _accessToken = "";
        private string _refreshToken = "";
        /// <summary>
        /// These broker values, together with _clientId, _merchant, _userName and _mqttPass, come
        /// from the login response and go unchanged into the MqttClient constructor.
        /// </summary>
        private string _brokerType = "";
        private string _brokerUrl = "";
        private int _brokerPort;
        private string _clientId = "";
        private string _merchant = "";
        private string _userName = "";
        private string _mqttPass = "";
        /// <summary>
        /// Both stay 0 until login succeeds, so a PickOrder, AcceptOrder or ContactUs call made
        /// earlier sends vendor id 0.
        /// </summary>
        private int _userId;
        private int _vendorId;

        /// <summary>
        /// Names the log4net logger used by Log.
        /// </summary>
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger =
             log4net.LogManager.GetLogger(LogAppenderName);

        /// <summary>
        /// DEVICE_ID goes to Login, PickOrder, SetVendorInfo and the MqttClient. DEVICE_TYPE goes
        /// to AcceptOrder and SetVendorInfo.
        /// </summary>
        private static readonly string DEVICE_ID = "Zennenex";
        private static readonly string DEVICE_TYPE = "SEPANDPOS";

        /// <summary>
        /// Separate NLog logger used for the trace lines; Log writes through the log4net one
        /// instead.
        /// </summary>
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only resolves services and reads the current user; no connection is made until
        /// StartConnection. The cast on USERS_ID requires the stored value to be a boxed int.
        /// </summary>
        public VelrabexClient()
        {
            _settingController = DependencyInjection.Controller.GetService<ISettingControllerService>();
            _securityService = DependencyInjection.Controller.GetService<ISecurityService>();
            _causesOfReject = new List<OnlineCauseOfReject>();
            _currentUserId = (int)CurrentSettings.CurrentUser.UserData["USERS_ID"];

        }

        #region Events

        /// <summary>
        /// NewOrderReceived fires after an order is stored and acknowledged. NewOrderAccepted fires
        /// after its facture is created. ConnectionStatusChanged follows network pushes, and
        /// NewMessageReceived carries platform alerts.
        /// </summary>
        public event EventHandler<OnlineOrderEventArgs> NewOrderReceived;
        public event EventHandler<OnlineOrderEventArgs> NewOrderAccepted;
        public event EventHandler<EventArgs> ConnectionStatusChanged;
        public event EventHandler<MessageReceivedEventArgs> NewMessageReceived;

        #endregion

        #region Private Methods

        /// <summary>
        /// Subscribed to MqttClient.PushNewOrder after a successful connect. It only logs, then
        /// hands the order to processNewOrder, which chooses the action from StatusCode.
        /// </summary>
        private void client_PushNewOrder(Order order)
        {
            Log(String.Format("New order recieved. OrderCode: {0}, StatusCode: {1}", order.OrderCode, order.StatusCode), MethodInfo.GetCurrentMethod());
            processNewOrder(order);
        }

        /// <summary>
        /// Looks up the stored row by OrderCode in its own context and saves the biker name pushed
        /// for it.
        /// </summary>
        private void client_PushBikerName(Biker biker)
        {
            logger.Info($"Receive Biker Data || userId: {_currentUserId} || BikerName: {biker.BikerName}");
            // The MQTT handlers have no caller-supplied OnlineService, so each one opens a context
            // on the online connection string and disposes it at the end.
            using (LORVIROBankAccountingEntities context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                OnlineService onlineService = new OnlineService(context);
                var order = onlineService.VelrabexOrders.Find(o=>o.OrderCode==biker.OrderCode);
                order.BikerName = biker.BikerName;
                onlineService.VelrabexOrders.Update(order);
            }
        }

        /// <summary>
        /// Handles a failure the platform reports for an earlier request. Only two codes change
        /// data; any other code is just logged.
        /// </summary>
        private void client_PushFailOrder(FailOrder failOrder)
        {
            using (LORVIROBankAccountingEntities context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                OnlineService onlineService = new OnlineService(context);

                Log(String.Format("FailOrder message received. OrderCode: {0}, Error Code: {1}, Error Message: {2}", failOrder.OrderCode, failOrder.Code, failOrder.Message), MethodInfo.GetCurrentMethod());

                // Accept limit exceeded: a stored row with this code and no AcceptDate is stamped
                // now and invoiced. Only if there is no such row, a row without a RejectDate is
                // looked for and invoiced. A row that AcceptOrder already stamped therefore
                // matches the second query. Either match returns after invoicing.
                if (failOrder.Code == (int)VelrabexFailReason.AcceptOrder_LimitExceeded)
                {
                    var order = onlineService.VelrabexOrders.FindWhere(o => o.OrderCode == failOrder.OrderCode.ToString() && o.AcceptDate == null).FirstOrDefault();
                    if (order != null)
                    {
                        order.AcceptDate = DateTime.Now;
                        onlineService.VelrabexOrders.Update(order);
                        // Rows stamped here get no AcceptorComputerName, so didIAcceptedOrder
                        // later returns false for them and an Accepted push does not invoice them
                        // a second time.
                        createFactureAndUpdateOrder(order, onlineService);
                        return;
                    }

                    order = onlineService.VelrabexOrders.FindWhere(o => o.OrderCode == failOrder.OrderCode.ToString() && o.RejectDate == null).FirstOrDefault();
                    if (order != null)
                    {
                        createFactureAndUpdateOrder(order, onlineService);
                        return;
                    }
                }

                else if (failOrder.Code == (int)VelrabexFailReason.DeclineOrder_InvalidOperation)
                {
                    // The query is materialized with ToList before the loop, so the updates inside
                    // it do not run while the query is still being read.
                    foreach (var velrabexOrder in onlineService.VelrabexOrders.FindWhere(o => o.OrderCode == failOrder.OrderCode.ToString() && o.OnlineOrder.OrderStatus == (int)OrderStatusType.Created).ToList())
                    {
                        var order = onlineService.OnlineOrders.Get(velrabexOrder.OnlineOrderId);
                        if (order != null)
                        {
                            velrabexOrder.OnlineOrder.OrderStatus = (int)OrderStatusType.Failed;
                            onlineService.OnlineOrders.Update(order);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Records the pushed status and notifies listeners. It does not reconnect by itself.
        /// </summary>
        private void client_NetworkConnected(bool isConnected)
        {
            Log(String.Format("Network connection status changed. IsConnected: {0}", isConnected), MethodInfo.GetCurrentMethod());
            _isConnected = isConnected;
            onConnectionStatusChanged();
        }

        /// <summary>
        /// Forwards the alert text to NewMessageReceived, tagged with the id of the active platform
        /// interface.
        /// </summary>
        private void client_PushAlert(AlertVendor alert)
        {
            using (var context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                var onlineService = new OnlineService(context);
                var onlineInterface = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true).FirstOrDefault();
                onNewMessageReceived(new MessageReceivedEventArgs(onlineInterface.OnlineInterfaceId, alert.Message));
            }
        }

        /// <summary>
        /// When the library reports an expired refresh token, _isConnected is cleared first so
        /// login does not return early. A fresh login then builds a new MqttClient. A false
        /// argument is ignored.
        /// </summary>
        private void baseInfo_ExpiredRefreshToken(bool isExpired)
        {
            if (isExpired == true)
            {
                using (var context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
                {
                    var onlineService = new OnlineService(context);
                    _isConnected = false;
                    login(onlineService);
                }

            }
        }

        /// <summary>
        /// Keeps the newest access token for later OrderManager calls. The refresh token is not
        /// changed here.
        /// </summary>
        private void baseInfo_ChangeToken(string newAccessToken)
        {
            _accessToken = newAccessToken;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Entry point that does nothing unless an active interface exists. login runs before
        /// updateDeclineReasons, and because login throws on failure, the reasons are not synced
        /// when the login fails.
        /// </summary>
        public void StartConnection(OnlineService onlineService)
        {
            var isActive = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true).FirstOrDefault();

            if (isActive != null) // active
            {
                login(onlineService);
                updateDeclineReasons(onlineService);
            }
        }

        /// <summary>
        /// Returns without doing anything when the order is unknown or already picked. PickDate is
        /// set only when both Status and Response are true, so a failed pick can be retried.
        /// </summary>
        public void PickOrder(int onlineOrderId, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.FindWhere(o => o.OnlineOrderId == onlineOrderId).FirstOrDefault();

            if (velrabexOrder == null)
                return;
            if (velrabexOrder.PickDate != null)
                return;

            var res = OrderManager.PickOrder(velrabexOrder.OrderCode, _userId, _vendorId, DEVICE_ID, new Tuple<string, string>(_accessToken, _refreshToken));
            if (res.Status == true)
            {
                if (res.Response == true)
                {
                    velrabexOrder.PickDate = DateTime.Now;
                    onlineService.VelrabexOrders.Update(velrabexOrder);
                }
            }
        }

        /// <summary>
        /// The totalPrice argument is recomputed, not used. Example: stored Price 250000, stored
        /// DeliveryPrice 30000 and operator deliveryPrice 40000 give a diff of 10000 and a
        /// totalPrice of 260000, which is sent as 26000 with delivery 4000.
        /// </summary>
        public void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.FindWhere(o => o.OnlineOrderId == onlineOrderId).FirstOrDefault();

            if (velrabexOrder == null)
                return;

            var order = onlineService.OnlineOrders.Find(o => o.Id == onlineOrderId);
            if (order == null)
                return;

            int diffDeliveryPrice = deliveryPrice - (int)velrabexOrder.DeliveryPrice;
            totalPrice = (int)velrabexOrder.Price + diffDeliveryPrice;

            logger.Info("send accept order id : " + onlineOrderId);
            // Dividing by 10 reverses the ×10 applied when the order was stored. Integer division
            // drops any remainder, so 40005 is sent as 4000.
            var result = OrderManager.AcceptOrder(_vendorId, velrabexOrder.OrderCode, deliveryPrice / 10, (int)velrabexOrder.PackingPrice/10, totalPrice / 10,
                0, deliveryTime, preparationTime, velrabexOrder.AddressId,
                velrabexOrder.Subscription, DEVICE_TYPE, new Tuple<string, string>(_accessToken, _refreshToken));

            logger.Info("Get accept order id : " + onlineOrderId + " status: " + result.Status.ToString() + " response : " + result.Response.ToString());

            // A failed accept throws with the platform's code and message, and no local row is
            // changed.
            if (result.Status == false || result.Response == false)
                throw new Exception("Accept order failed." + Environment.NewLine + String.Format("Code: {0} - Message: {1}", result.Code, result.Message));

            // The machine name is what didIAcceptedOrder compares later, so only this machine
            // creates the facture when the Accepted push arrives.
            velrabexOrder.AcceptDate = DateTime.Now;
            velrabexOrder.AcceptorComputerName = Environment.MachineName;
            onlineService.VelrabexOrders.Update(velrabexOrder);
            // Subscription holds the local member id, written by insertOrderInDb when it was
            // empty. int.Parse throws if it is not numeric.
            int memberId = int.Parse(velrabexOrder.Subscription);
            var member = onlineService.Members.Find(m => m.MEMBER_ID == memberId);
            if (member != null)
            {
                // The member's region and delivery price are overwritten only for in-place orders
                // or when the stored mobile equals the order's cell phone. In both cases the
                // member's landline must also equal AddressPhone with "+98" removed.
                if (velrabexOrder.InPlaceDelivery || (member.MEMBER_MOBILE_VC ?? "").Equals(velrabexOrder.CellPhone))
                {
                    if (member.MEMBER_TELL_VC.Equals(velrabexOrder.AddressPhone.Replace("+98","")))
                    {
                        member.REGION_ID = regionId;
                        member.MEMBER_DELIVERY_PAYMENT_IN = deliveryPrice;
                        onlineService.Members.Update(member);
                    }
                }
            }

            // The chosen region and delivery price are also kept on the platform address row.
            // insertOrderInDb copies its RegionId into later orders for the same address.
            var address = onlineService.VelrabexAddresses.FindWhere(a => a.VelrabexAddressId == velrabexOrder.AddressId).FirstOrDefault();
            if (address != null)
            {
                address.RegionId = regionId;
                address.DeliveryPrice = deliveryPrice;
                onlineService.VelrabexAddresses.Update(address);
            }
        }

        /// <summary>
        /// Sends the platform's reason id (ExternalId, which must have a value) with the comment.
        /// Local rows change only when Status and Response are both true; otherwise the method
        /// returns silently.
        /// </summary>
        public void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrderId == onlineOrderId);
            var externalId = onlineService.CauseOfRejects.Find(c => c.Id == causeOfRejectId).ExternalId;

            if (velrabexOrder == null)
                return;

            var result = OrderManager.NeedForCallOrder(_vendorId, velrabexOrder.OrderCode, externalId.Value, comment, new Tuple<string, string>(_accessToken, _refreshToken));

            if (result.Status == false || result.Response == false)
                return;


            // Setting RejectDate keeps this row out of the second lookup in client_PushFailOrder.
            velrabexOrder.RejectDate = DateTime.Now;
            velrabexOrder.RejectReasonId = externalId;
            velrabexOrder.RejectComment = comment;
            onlineService.VelrabexOrders.Update(velrabexOrder);

            velrabexOrder.OnlineOrder.OrderStatus = (int)OrderStatusType.RejectedByOperator;
            velrabexOrder.OnlineOrder.CauseOfRejectComment = comment;
            onlineService.OnlineOrders.Update(velrabexOrder.OnlineOrder);
        }

        /// <summary>
        /// Used for an order that already has a facture, found by FactureId. A ContactUs request is
        /// sent for the vendor, and the local rows are marked rejected whatever that request
        /// returns.
        /// </summary>
        public void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrder.FactureId == factureId);
            var externalId = onlineService.CauseOfRejects.Find(c => c.Id == causeOfRejectId).ExternalId;

            if (velrabexOrder == null)
                return;

            var result = VendorManager.ContactUs(_vendorId);

            velrabexOrder.RejectDate = DateTime.Now;
            velrabexOrder.RejectReasonId = externalId;
            velrabexOrder.RejectComment = comment;
            onlineService.VelrabexOrders.Update(velrabexOrder);

            velrabexOrder.OnlineOrder.OrderStatus = (int)OrderStatusType.RejectedByOperator;
            velrabexOrder.OnlineOrder.CauseOfRejectComment = comment;
            onlineService.OnlineOrders.Update(velrabexOrder.OnlineOrder);
        }

        /// <summary>
        /// Sends only the ready notice by OrderCode; nothing is stored locally.
        /// </summary>
        public void OrderIsReady(int factureId, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.Find(o => o.OnlineOrder.FactureId == factureId);

            if (velrabexOrder == null)
                return;

            var result = OrderManager.OrderIsReady(velrabexOrder.OrderCode);
        }

        /// <summary>
        /// Syncs the interface's menu. It pushes categories and products, reads the platform menu
        /// back, deactivates whatever is missing locally, then activates every local category and
        /// product. The push comes before GetMenu, so the menu read back already contains the
        /// pushed items.
        /// </summary>
        public void UpdateMenu(int interfaceId, OnlineService onlineService)
        {
            var menuItems = onlineService.OnlineMenus.FindWhere(m => m.OnlineInterfaceId == interfaceId);

            // Every item must have a shift, because getProductSchedules reads OnlineMenuShift
            // without checking it. Otherwise nothing is sent, and the user sees the message.
            if (menuItems.Any(m => m.OnlineMenuShiftId == null))
                throw new Exception("شیفت برخی از غذاها مشخص نشده است.");

            var categories = new List<ClientCategory>();
            var products = new List<ClientProduct>();
            foreach (var menuItem in menuItems)
            {
                // Categories are de-duplicated by OnlineCategoryId. An item with no category is
                // still sent as a product, with CategoryId 0.
                if (menuItem.OnlineCategory != null && !categories.Any(c => c.CategoryId == menuItem.OnlineCategoryId))
                    categories.Add(new ClientCategory { CategoryId = menuItem.OnlineCategory.Id, Title = menuItem.OnlineCategory.Name });

                // Null prices count as 0 and are divided by 10 like other outgoing amounts, so a
                // Price of 125000 is sent as 12500.
                products.Add(new ClientProduct {
                    ProductId = menuItem.WareId,
                    CategoryId = menuItem.OnlineCategoryId ?? 0,
                    Title = menuItem.WARE.WARE_NAME_VC,
                    Description = menuItem.Description ?? "",
                    ContainerPrice = (menuItem.PackingPrice ?? 0) / 10,
                    Price = (menuItem.Price ?? 0) / 10,
                    Schedules = getProductSchedules(menuItem)
                });
            }

            // login itself returns early when connected, so this only matters once the session has
            // dropped.
            if(_isConnected == false)
                login(onlineService);

            // The menu calls use the CustomerId from global settings, not _vendorId.
            var velrabexCustomerId = _settingController.GlobalSettings.CustomerId;
            var categoryResult = MenuManager.UpdateCategory(velrabexCustomerId, categories);
            if (categoryResult.Status == false)
                throw new Exception(categoryResult.Message);

            var productResult = MenuManager.UpdateProduct(velrabexCustomerId, products);
            if (productResult.Status == false)
                throw new Exception(productResult.Message);

            var vendorCategories = new List<VendorCategory>();
            var vendorProducts = new List<VendorProduct>();
            var menuResult = MenuManager.GetMenu(velrabexCustomerId);
            // If GetMenu fails, both lists stay empty, so nothing is deactivated, but the
            // activation steps below still run.
            if (menuResult.Status == true && menuResult.Response != null)
            {
                vendorCategories = menuResult.Response;
                foreach (var vendorCategory in vendorCategories)
                {
                    vendorProducts.AddRange(vendorCategory.VendorProducts);
                }
            }

            var activeCategoryIds = categories.Select(c => c.CategoryId).ToList();
            var activeProductIds = products.Select(p => p.ProductId).ToList();

            // Example: the platform has categories 1, 2 and 3, and the local list has 1 and 3.
            // Category 2 is deactivated, then 1 and 3 are activated.
            var categoryIdsToDeactive = vendorCategories.Where(c => !activeCategoryIds.Contains(c.CategoryId))
                .Select(c => c.CategoryId).ToList();
            var productIdsToDeactive = vendorProducts.Where(p => !activeProductIds.Contains(p.Id))
                .Select(p => p.Id).ToList();

            foreach (var categoryId in categoryIdsToDeactive)
            {
                MenuManager.DeactiveCategory(velrabexCustomerId, categoryId);
            }

            // This call passes true as the last argument; DeactivateWare passes false.
            MenuManager.DeactiveProducts(productIdsToDeactive, velrabexCustomerId, true);

            foreach (var categoryId in activeCategoryIds)
            {
                MenuManager.ActiveCategory(velrabexCustomerId, categoryId);
            }

            MenuManager.ActiveProducts(activeProductIds, velrabexCustomerId);
        }

        /// <summary>
        /// Builds one schedule per enabled weekday, with Day 1 for Sat through Day 7 for Fri. With
        /// HasTimeLim, ":00" is appended to FromTime and ToTime, so "10:30" becomes "10:30:00";
        /// otherwise the window is 08:00:00 to 23:59:59. An item enabled only on Sat and Mon gets
        /// Day 1 and Day 3, and one with no days gets an empty list.
        /// </summary>
        private List<Schedule> getProductSchedules(OnlineMenu menuItem)
        {
            var schedules = new List<Schedule>();
            // Only a value equal to true adds a day; the same test is repeated for each weekday
            // below.
            if (menuItem.OnlineMenuShift.Sat == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 1, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 1, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            if (menuItem.OnlineMenuShift.Sun == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 2, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 2, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            if (menuItem.OnlineMenuShift.Mon == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 3, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 3, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            if (menuItem.OnlineMenuShift.Tue == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 4, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 4, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            if (menuItem.OnlineMenuShift.Wed == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 5, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 5, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            if (menuItem.OnlineMenuShift.Thu == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 6, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 6, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            if (menuItem.OnlineMenuShift.Fri == true)
            {
                if (menuItem.OnlineMenuShift.HasTimeLim == true)
                    schedules.Add(new Schedule { Day = 7, StartTime = menuItem.OnlineMenuShift.FromTime + ":00", StopTime = menuItem.OnlineMenuShift.ToTime + ":00" });
                else
                    schedules.Add(new Schedule { Day = 7, StartTime = "08:00:00", StopTime = "23:59:59" });
            }
            return schedules;
        }

        /// <summary>
        /// The order id is ignored, so every order gets the same cached list.
        /// </summary>
        public List<OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService)
        {
            return this._causesOfReject;
        }

        /// <summary>
        /// Both arguments are ignored; the single session flag is reported.
        /// </summary>
        public bool IsConnected(int interfaceId, OnlineService onlineService)
        {
            return this._isConnected;
        }

        /// <summary>
        /// Does nothing without an active interface. The ware id is sent as the product id,
        /// matching ProductId = WareId in UpdateMenu. A failure throws with the platform's code.
        /// </summary>
        public void ActivateWare(int wareId, OnlineService onlineService)
        {
            var isActive = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true).FirstOrDefault();

            if (isActive != null) // active
            {
                var velrabexCustomerId = _settingController.GlobalSettings.CustomerId;
                var result = MenuManager.ActiveProducts(new List<int>() { wareId }, velrabexCustomerId);
                if (result.Status == false)
                    throw new Exception($"Error on activating product for Velrabex. Error Code: {result.Code} - Message: {result.Message}");
            }
        }

        /// <summary>
        /// Mirrors ActivateWare, but deactivates the single ware with the last argument false.
        /// </summary>
        public void DeactivateWare(int wareId, OnlineService onlineService)
        {
            var isActive = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true).FirstOrDefault();

            if (isActive != null) // active
            {
                var velrabexCustomerId = _settingController.GlobalSettings.CustomerId;
                var result = MenuManager.DeactiveProducts(new List<int>() { wareId }, velrabexCustomerId, false);
                if (result.Status == false)
                    throw new Exception($"Error on activating product for Velrabex. Error Code: {result.Code} - Message: {result.Message}");
            }
        }

        /// <summary>
        /// Sends the cached vendor id and throws when Status is false.
        /// </summary>
        public void ContactUs(int interfaceId, OnlineService onlineService)
        {
            var result = VendorManager.ContactUs(this._vendorId);
            if (result.Status == false)
                throw new Exception($"Error on requesting ContactUs to Velrabex. Error Code: {result.Code} - Message: {result.Message}");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing, without throwing, when already connected, when no active interface exists,
        /// or when credentials are blank. Otherwise it logs in, caches the session, catches up
        /// missed orders, connects MQTT and registers the device. Any failure after the login
        /// request throws.
        /// </summary>
        private void login(OnlineService onlineService)
        {
            logger.Info("Start Login . . .");


            if (_isConnected == true)
                return;

            var velrabexInterface = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true).FirstOrDefault();
            if (velrabexInterface == null)
            {
                Log("Velrabex interface is deactive.", MethodInfo.GetCurrentMethod());
                return;
            }

            // The username counts as blank after trimming, so whitespace alone is rejected; the
            // password is not trimmed.
            if (string.IsNullOrEmpty(velrabexInterface.Username.Trim()) || string.IsNullOrEmpty(velrabexInterface.Password))
            {
                Log("Velrabex userame or password is not set", MethodInfo.GetCurrentMethod());
                return;
            }

            // The customer is set on BaseInfo before any VendorManager call is made.
            BaseInfo.SetCustomer("ZENNENEX");

            // Removing each handler before adding it leaves exactly one subscription, however many
            // times login runs. Removing a handler that was never added has no effect on a C#
            // event.
            BaseInfo.ChangeToken -= baseInfo_ChangeToken;
            BaseInfo.ExpiredRefreshToken -= baseInfo_ExpiredRefreshToken;
            BaseInfo.ChangeToken += baseInfo_ChangeToken;
            BaseInfo.ExpiredRefreshToken += baseInfo_ExpiredRefreshToken;
            var loginResult = VendorManager.Login(velrabexInterface.Username, velrabexInterface.Password, DEVICE_ID, "ZennenexPOS");

            logger.Info($"LoginResult => Status: {loginResult.Status}");

            if (loginResult.Status == true)
            {
                // Only VendorList[0] is used from here on; an empty list throws.
                if (loginResult.Response.VendorList.Count == 0)
                    throw new Exception("No vendor sent from the server.");

                Log("Logged in successfully.", MethodInfo.GetCurrentMethod());

                // If the vendor is closed, a Yes/No message box asks whether to reopen it, and Yes
                // calls OpenVendor and shows the outcome. The box is modal, so the login waits for
                // the user, including a re-login after token expiry.
                if (loginResult.Response.VendorList[0].Vendor.VendorIsClosed == true)
                {
                    if (MessageBox.Show("فروش آنلاین رستوران شما در سایت اسنپ فود بسته شده است.آیا مایل به فعال کردن آن هستید؟", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        var openVendorResult = VendorManager.OpenVendor(loginResult.Response.VendorList[0].Vendor.Id);

                        if (openVendorResult.Status == true)
                        {
                            MessageBox.Show("فروش آنلاین رستوارن شما دراسنپ فود با موفقیت فعال شد");
                        }
                        else
                        {
                            MessageBox.Show("در فعال شدن فروش آنلاین اسنپ فود مشکلی پیش آمده است :" + "\n" + openVendorResult.Message);
                        }
                    }
                }

                // These fields feed the MqttClient below and every later OrderManager call.
                this._vendorId = loginResult.Response.VendorList[0].Vendor.Id;
                this._accessToken = loginResult.Response.Token;
                this._brokerType = loginResult.Response.VendorList[0].Vendor.BrokerType;
                this._brokerUrl = loginResult.Response.VendorList[0].Vendor.BrokerUrl;
                this._clientId = loginResult.Response.ClientId;
                this._merchant = loginResult.Response.VendorList[0].Vendor.Merchant;
                this._refreshToken = loginResult.Response.RefreshToken;
                this._userId = loginResult.Response.User.Id;
                this._userName = loginResult.Response.User.UserName;
                this._mqttPass = loginResult.Response.MqttPassword;
                this._brokerPort = loginResult.Response.VendorList[0].Vendor.BrokerPort;

                // Runs after _vendorId is set and before the order handlers are attached. Orders
                // from the last 24 hours that were missed while offline are stored and
                // acknowledged first.
                initOrdersNotreceived(onlineService, 24);  //24 hour

                // The old client's handlers are detached, so it no longer calls into this instance
                // once it is replaced.
                if (_client != null)
                {
                    _client.PushNewOrder -= client_PushNewOrder;
                    _client.PushFailOrder -= client_PushFailOrder;
                    _client.NetworkConnected -= client_NetworkConnected;
                    _client.PushAlert -= client_PushAlert;
                    _client.PushBikerName -= client_PushBikerName;
                }

                _client = new MqttClient(this._vendorId.ToString(), this._userName, this._mqttPass,
                                             this._brokerType, this._brokerUrl, this._brokerPort,
                                             this._clientId, this._merchant, DEVICE_ID);

                // NetworkConnected is attached before Connect so status changes during the connect
                // are seen. The order handlers are attached only after Connect returns true.
                _client.NetworkConnected += client_NetworkConnected;
                var connectionResult = _client.Connect();
                logger.Info($"ConnectionResult: {connectionResult}");

                if (connectionResult == true)
                {
                    Log("Connected Successfully.", MethodInfo.GetCurrentMethod());

                    _client.PushNewOrder += client_PushNewOrder;
                    _client.PushFailOrder += client_PushFailOrder;
                    _client.PushAlert += client_PushAlert;
                    _client.PushBikerName += client_PushBikerName;
                    // _isConnected becomes true only when SetVendorInfo's Response is true; a
                    // false response throws.
                    var result = VendorManager.SetVendorInfo(loginResult.Response.VendorList[0].Vendor.Id, DEVICE_ID, DEVICE_TYPE, this._brokerType);

                    if (result.Response == true)
                    {
                        Log("SetVendorInfo Succeeded.", MethodInfo.GetCurrentMethod());
                        _isConnected = true;
                    }
                    else
                    {
                        Log("SetVendorInfo Failed.", MethodInfo.GetCurrentMethod());
                        throw new Exception($"Error on setting vendor info for Velrabex. Error Code: {result.Code} - Message: {result.Message}");
                    }
                }
                else
                {
                    Log("Connection Failed.", MethodInfo.GetCurrentMethod());
                    throw new Exception("Error on connectiong to Velrabex MqttServer.");
                }
            }
            else
            {
                Log("Login failed. Message: " + loginResult.Message, MethodInfo.GetCurrentMethod());
                throw new Exception($"Error on logging in to Snapfood server. Error Code: {loginResult.Code} - Message: {loginResult.Message}");
            }
        }

        /// <summary>
        /// Merges the platform's decline reasons into CauseOfRejects by ExternalId. New reasons are
        /// added as active, reasons the platform no longer lists are deactivated, and listed ones
        /// are reactivated. The cache receives the new and existing reasons. A failed request
        /// leaves everything unchanged.
        /// </summary>
        private void updateDeclineReasons(OnlineService onlineService)
        {
            var declineReasonResult = OrderManager.GetDeclineReasons();

            if (declineReasonResult.Status == false)
                return;

            var inDbRejectReasons = onlineService.CauseOfRejects.FindWhere(c => c.InterfaceId == (int)OnlineInterfaceType.VelraBex).ToList();

            var onlineReasons = declineReasonResult.Response;

            // Example: platform ids 1, 2, 4 and stored ids 1, 2, 3 add 4, deactivate 3 and
            // reactivate 1 and 2. A stored row with no ExternalId is compared as 0.
            var newReasons = onlineReasons.Where(r => !inDbRejectReasons.Select(db => db.ExternalId).Contains(r.Id));
            var removedReasons = inDbRejectReasons.Where(db => !onlineReasons.Select(o => o.Id).Contains(db.ExternalId ?? 0));
            var existReasons = inDbRejectReasons.Where(db => onlineReasons.Select(o => o.Id).Contains(db.ExternalId ?? 0));

            foreach (var newReason in newReasons)
            {
                var item = new OnlineCauseOfReject
                {
                    InterfaceId = (int)OnlineInterfaceType.VelraBex,
                    Cause = newReason.Title,
                    ExternalId = newReason.Id,
                    IsActive = true
                };
                onlineService.CauseOfRejects.Add(item);
                _causesOfReject.Add(item);
            }

            foreach (var removedReason in removedReasons)
            {
                removedReason.IsActive = false;
                onlineService.CauseOfRejects.Update(removedReason);
            }

            foreach (var existReason in existReasons)
            {
                existReason.IsActive = true;
                onlineService.CauseOfRejects.Update(existReason);
                _causesOfReject.Add(existReason);
            }

            // Sorted by ExternalId so GetCausesOfReject returns reasons in the platform's id
            // order.
            _causesOfReject = _causesOfReject.OrderBy(c => c.ExternalId).ToList();
        }

        /// <summary>
        /// Shared by the MQTT push and the offline catch-up. New, Created, Pending and Scheduled
        /// store and acknowledge the order, Accepted invoices it, Canceled cancels it, and any
        /// other status is ignored.
        /// </summary>
        private void processNewOrder(Order order)
        {
            switch (order.StatusCode)
            {
                case (int)VelrabexOrderStatus.New:
                case (int)VelrabexOrderStatus.Created:
                case (int)VelrabexOrderStatus.Pending:
                case (int)VelrabexOrderStatus.Scheduled:
                    createNewOnlineOrder(order);
                    break;
                case (int)VelrabexOrderStatus.Accepted:
                    processAcceptedOrder(order);
                    break;
                case (int)VelrabexOrderStatus.Canceled:
                    processCanceledOrder(order);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Inserts the order when its OrderCode is unknown; otherwise only its StatusCode is
        /// changed in memory. It then acknowledges the order. On a successful ack it stamps
        /// AckDate, saves, and raises NewOrderReceived with the local OnlineOrder id, so a known
        /// order that is pushed again is acknowledged and announced again.
        /// </summary>
        private void createNewOnlineOrder(Order order)
        {
            logger.Info("new order received Id: " + order.OrderCode);
            try
            {
                using (LORVIROBankAccountingEntities context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
                {
                    OnlineService onlineService = new OnlineService(context);
                    var velrabexOrder = onlineService.VelrabexOrders.Find(o => o.OrderCode == order.OrderCode);
                    if (velrabexOrder == null)
                    {
                        // The member, phone, address and order rows that insertOrderInDb adds
                        // commit together or not at all.
                        using (var dbContextTransaction = context.Database.BeginTransaction())
                        {
                            try
                            {
                                velrabexOrder = insertOrderInDb(order, onlineService);
                                dbContextTransaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                // A failed insert is rolled back and rethrown, so the order is
                                // not acknowledged.
                                dbContextTransaction.Rollback();
                                throw;
                            }
                        }
                    }
                    else if (velrabexOrder.StatusCode != order.StatusCode)
                    {
                        // This new status is saved only by the Update that follows a successful
                        // ack.
                        velrabexOrder.StatusCode = order.StatusCode;
                    }

                    var result = VMSCore.Business.OrderManager.AckOrder(order.OrderCode, _userId, _vendorId, new Tuple<string, string>(_accessToken, _refreshToken));
                    if (result.Status == true && result.Response == true)
                    {
                        velrabexOrder.AckDate = DateTime.Now;
                        onlineService.VelrabexOrders.Update(velrabexOrder);

                        onNewOrderReceived(new OnlineOrderEventArgs(velrabexOrder.OnlineOrder.Id));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure reaches the caller as a plain Exception that carries only the
                // original message.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Resolves the local member, fills in Subscription if it was empty, and adds one
        /// OnlineOrdersVelrabex row linked to a new OnlineOrder with its details. It needs an
        /// active interface row, and it commits nothing itself; createNewOnlineOrder does.
        /// </summary>
        private OnlineOrdersVelrabex insertOrderInDb(Order order, OnlineService onlineService)
        {
            logger.Info("Insert to db id : " + order.OrderCode);
            var velrabexInterface = onlineService.Interfaces.FindWhere(i => i.InterfaceType == (int)OnlineInterfaceType.VelraBex && i.IsActive == true).FirstOrDefault();
            int memberId = processMemberForOrder(order, onlineService);

            // The member id is sent back as the subscription code and kept on the order, so
            // AcceptOrder and createFacture can parse Subscription as a member id.
            if (String.IsNullOrEmpty(order.Subscription))
            {
                VMSCore.Business.OrderManager.SetSubscriptionCode(order.OrderCode, memberId.ToString());
                order.Subscription = memberId.ToString();
            }

            // Only PaymentType.Online counts as Paid; every other type becomes CashOnDelivery.
            var onlinePaymentMethod = PaymentMethodType.CashOnDelivery;
            if (order.PaymentType == PaymentType.Online)
                onlinePaymentMethod = PaymentMethodType.Paid;

            // processMemberForOrder has already added the address row if it was missing, so this
            // lookup usually supplies AddressId and RegionId. When nothing is found, both are
            // null.
            var velrabexAddress = onlineService.VelrabexAddresses.FindWhere(a => a.VelrabexAddressId == order.AddressId).FirstOrDefault();

            var onlineOrder = new Models.OnlineOrder
            {
                DateCreated = DateTime.Now,
                MemberId = memberId,
                AddressId = velrabexAddress?.MemberAddressId,
                RegionId = velrabexAddress?.RegionId,
                OnlineInterfaceId = velrabexInterface.OnlineInterfaceId,
                OrderStatus = (int)OrderStatusType.Created,
                PaymentMethod = (byte)onlinePaymentMethod,
                DeliveryPlace = (byte)(order.DeliveryType == DeliveryType.Delivery ? DeliveryPlace.Out : DeliveryPlace.In),
                ServiceKind = order.DeliveryType == DeliveryType.Delivery ? (int)ServiceType.Delivery : (int)ServiceType.Saloon
            };

            // Line prices and discounts are stored ×10. TaxPercent is the fractional product tax
            // times 100, truncated, so 0.09 becomes 9. It is set only when both TaxEnabled and
            // HasProductsPriceTax are true.
            foreach (var product in order.Products)
            {
                onlineOrder.OnlineOrderDetails.Add(new OnlineOrderDetail
                {
                    DiscountPrice = (product.Discount ?? 0) * 10,
                    Description = "",
                    Price = product.Price * 10,
                    Quantity = product.Quantity,
                    TaxPercent = order.TaxEnabled && order.HasProductsPriceTax ? (int)(product.Tax * 100) : 0,
                    WareId = product.Id
                });
            }

            // Every money field is stored ×10, while times, flags and the fractional Tax are
            // copied as they are. The OnlineOrder is attached through its navigation property.
            var velrabexOrder = new OnlineOrdersVelrabex
            {
                OnlineOrderId = order.OrderId,
                AddressId = order.AddressId,
                AddressPhone = order.AddressPhone,
                CellPhone = order.CellPhone,
                Comment = order.Comment,
                ContainerPriceDeltaLimit = order.ContainerPriceDeltaLimit * 10,
                DeliveryDeltaLimit = order.DeliveryDeltaLimit * 10,
                DeliveryPrice = order.DeliveryPrice * 10,
                DeliveryTime = order.DeliveryTime,
                DeltaLimit = order.DeltaLimit * 10,
                DiscountForAll = order.DiscountForAll,
                DiscountType = order.DiscountType,
                DiscountValue = order.DiscountValue * 10,
                ExpeditionType = order.ExpeditionType,
                FullName = order.FullName,
                HasDeliveryPriceTax = order.HasDeliveryPriceTax,
                HasPackingPriceTax = order.HasPackingPriceTax,
                HasProductsPriceTax = order.HasProductsPriceTax,
                InPlaceDelivery = order.DeliveryType == DeliveryType.Delivery ? false : true,
                MaxDeliveryTime = order.MaxDeliveryTime,
                OrderCode = order.OrderCode,
                OrderDate = order.OrderDate,
                PackingPrice = order.PackingPrice * 10,
                PaymentTypeId = (int)order.PaymentType,
                PreparationTime = order.PreparationTime,
                Price = order.Price * 10,
                ReceiveDate = DateTime.Now,
                StatusCode = order.StatusCode,
                Subscription = order.Subscription,
                Tax = order.Tax,
                TaxEnabled = order.TaxEnabled,
                TaxOrder = order.TaxOrder * 10,
                TaxIncluded = order.TaxIncluded,
                UserAddress = order.UserAddress,
                OnlineOrder = onlineOrder,
                BikerName = order.BikerName

            };

            onlineService.VelrabexOrders.Add(velrabexOrder);
            logger.Info($"Create OnlineOrder and OnlineOrderVelraBex: {order.OrderCode}");
            return velrabexOrder;
        }

        /// <summary>
        /// Returns the local member id. Without a subscription, the member is found by phone and
        /// name or created, then phone and address rows are added. With one, it is parsed; an
        /// unknown id clears Subscription and runs the first branch once more, so the recursion
        /// goes only one level.
        /// </summary>
        private int processMemberForOrder(Order order, OnlineService onlineService)
        {
            logger.Info("Start Process Member => Subscription = " + order.Subscription);
            int currentMemberId = 0;
            if (string.IsNullOrEmpty(order.Subscription))
            {
                var member = findMember(order, onlineService);
                if (member != null)
                {
                    currentMemberId = member.MEMBER_ID;
                }

                if (currentMemberId == 0)
                {
                    var newMember = new Models.MEMBER
                    {
                        IsActive = true,
                        IsPresentMember = false,
                        MEMBER_ADDRESS_VC = order.UserAddress,
                        MEMBER_DATE_DT = DateTime.Now,
                        MEMBER_DEFAULT_DISCOUNT_IN = 0,
                        MEMBER_DELIVERY_PAYMENT_IN = (int)order.DeliveryPrice * 10,
                        MEMBER_FACTURE_OUTPUT_PRICE_IN = 0,
                        MEMBER_KIND_ID = 1,
                        MEMBER_MOBILE_VC = order.CellPhone,
                        MEMBER_NAME_VC = order.FullName,
                        MEMBER_TELL_VC = order.AddressPhone.Replace("+98",""),
                        MENU_ID = 1,
                        REGION_ID = 1
                    };

                    onlineService.Members.Add(newMember);
                    // The id is read right after Add, so Add must already have set the generated
                    // key; otherwise the phone and address rows below get 0.
                    currentMemberId = newMember.MEMBER_ID;
                }

                // A landline row, plus a cell row when a cell phone is given, is added on every
                // order without a subscription, even when findMember matched the member by those
                // same numbers.
                var memberPhone = new Models.MemberPhone { MemberId = currentMemberId, Phone = order.AddressPhone.Replace("+98","") };
                onlineService.MemberPhones.Add(memberPhone);

                if (!string.IsNullOrEmpty(order.CellPhone))
                {
                    var cellMemberPhone = new Models.MemberPhone { MemberId = currentMemberId, Phone = order.CellPhone };
                    onlineService.MemberPhones.Add(cellMemberPhone);
                }

                processMemberAddresses(order, currentMemberId, onlineService);
            }
            else
            {
                // int.Parse throws if the subscription is not numeric.
                currentMemberId = int.Parse(order.Subscription);

                if (onlineService.Members.FindWhere(m => m.MEMBER_ID == currentMemberId).FirstOrDefault() == null)
                {
                    order.Subscription = "";
                    currentMemberId = processMemberForOrder(order, onlineService);
                }
                else
                {
                    processMemberAddresses(order, currentMemberId, onlineService);
                }
            }
            logger.Info($"Current Member Id: {currentMemberId}");
            return currentMemberId;
        }

        /// <summary>
        /// The cell phone is tried first, then the landline with "+98" removed. A match counts only
        /// when MEMBER_NAME_VC equals FullName exactly. Returns null when nothing matches, and the
        /// caller then creates a member.
        /// </summary>
        private Models.MEMBER findMember(Order order, OnlineService onlineService)
        {
            logger.Info($"Find Member => AddressPhone = {order.AddressPhone} ,,, CellPhone = {order.CellPhone} ");
            string phoneNumber = order.AddressPhone.Replace("+98", "");

            if (string.IsNullOrEmpty(order.CellPhone) == false)
            {
                var memberPhone = onlineService.MemberPhones.FindWhere(m => m.Phone.Equals(order.CellPhone)).FirstOrDefault();
                if (memberPhone != null)
                {
                    var member = onlineService.Members.Find(m => m.MEMBER_ID == memberPhone.MemberId);
                    if (member != null)
                    {
                        if (member.MEMBER_NAME_VC.Equals(order.FullName))
                        {
                            logger.Info($"Member already exist by CellPhone => Id = {member.MEMBER_ID}");
                            return member;
                        }
                        else
                        {
                            // A cell phone found under a member with a different name is detached
                            // from that member, so the caller can attach it to the member it
                            // creates.
                            onlineService.MemberPhones.Delete(memberPhone);
                        }
                    }

                }
            }


            if (string.IsNullOrEmpty(phoneNumber) == false)
            {
                var memberPhone = onlineService.MemberPhones.FindWhere(p => p.Phone.Equals(phoneNumber)).FirstOrDefault();
                if (memberPhone != null)
                {
                    var member = onlineService.Members.Find(m => m.MEMBER_ID == memberPhone.MemberId);
                    if (member != null && member.MEMBER_NAME_VC.Equals(order.FullName))
                    {
                        logger.Info($"Member already exist by AddressPhone => Id = {member.MEMBER_ID}");
                        return member;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keyed by the platform AddressId. A known address has its text and phone refreshed on
        /// both the platform row and the linked member address. An unknown one gets a new
        /// MEMBER_ADDRESS and a link row, both with region 1, which AcceptOrder can later
        /// overwrite.
        /// </summary>
        private void processMemberAddresses(Order order, int memberId, OnlineService onlineService)
        {
            var velrabexAddress = onlineService.VelrabexAddresses.FindWhere(a => a.VelrabexAddressId == order.AddressId).FirstOrDefault();
            if (velrabexAddress != null)
            {
                velrabexAddress.Address = order.UserAddress;
                velrabexAddress.AddressPhone = order.AddressPhone.Replace("+98", "");
                onlineService.VelrabexAddresses.Update(velrabexAddress);

                var memberAddress = onlineService.Addresses.FindWhere(a => a.Id == velrabexAddress.MemberAddressId).FirstOrDefault();
                if (memberAddress != null)
                {
                    memberAddress.MemberAddress = order.UserAddress;
                    onlineService.Addresses.Update(memberAddress);
                }
            }
            else
            {
                var newAddress = new Models.MEMBER_ADDRESS()
                {
                    MemberAddress = order.UserAddress,
                    MEMBER_ID = memberId,
                    RegionId = 1
                };
                // newAddress.Id is read straight after Add for the link row, so Add must already
                // have set the key.
                onlineService.Addresses.Add(newAddress);

                velrabexAddress = new OnlineVelrabexAddress
                {
                    MemerId = memberId,
                    Address = order.UserAddress,
                    AddressPhone = order.AddressPhone.Replace("+98", ""),
                    VelrabexAddressId = order.AddressId,
                    MemberAddressId = newAddress.Id,
                    RegionId = 1
                };
                onlineService.VelrabexAddresses.Add(velrabexAddress);
            }
        }


        /// <summary>
        /// Acts only when this machine accepted the order and no facture exists yet. It then
        /// refreshes the stored order from the push and invoices it. The FactureId check stops a
        /// repeated Accepted push from creating a second invoice.
        /// </summary>
        private void processAcceptedOrder(Order order)
        {
            logger.Info("Process accept order : " + order.OrderCode);
            using (LORVIROBankAccountingEntities context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                OnlineService onlineService = new OnlineService(context);
                if(didIAcceptedOrder(order, onlineService) == false)
                {
                    return;
                }

                // When several rows share a code, the newest by Id is used.
                var velrabexOrder = onlineService.VelrabexOrders.FindWhere(s => s.OrderCode == order.OrderCode)
                    .OrderByDescending(s => s.Id).FirstOrDefault();

                if (velrabexOrder == null)
                    return;

                var existingOrder = onlineService.OnlineOrders.Get(velrabexOrder.OnlineOrderId);
                if (existingOrder.FactureId != null)
                    return;

                // didIAcceptedOrder has already found a row with AcceptDate set, so updateOrder
                // finds the same kind of row here.
                velrabexOrder = updateOrder(order, onlineService);
                createFactureAndUpdateOrder(velrabexOrder, onlineService);
            }
        }

        /// <summary>
        /// The comparison ignores case. It returns false when no accepted row exists or when
        /// AcceptorComputerName is blank, for example on rows accepted through
        /// client_PushFailOrder.
        /// </summary>
        private bool didIAcceptedOrder(Order order, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.Find(o => o.OrderCode == order.OrderCode && o.AcceptDate != null);

            if (velrabexOrder == null || string.IsNullOrEmpty(velrabexOrder.AcceptorComputerName))
            {
                return false;
            }

            var didIAccepted = velrabexOrder.AcceptorComputerName.ToLower().Equals(Environment.MachineName.ToLower());
            logger.Info("didIAcceptedOrder : " + didIAccepted.ToString());
            return didIAccepted;
        }

        /// <summary>
        /// The facture is created first because its id is needed to link the online order.
        /// NewOrderAccepted then carries both the online order id and the facture id.
        /// </summary>
        private void createFactureAndUpdateOrder(OnlineOrdersVelrabex velrabexOrder , OnlineService onlineService)
        {
            var factureId = createFacture(velrabexOrder);
            logger.Info("Create Facture : " + factureId);

            setOnlineOrderAsAccepted(velrabexOrder, factureId, onlineService);

            onNewOrderAccepted(new OnlineOrderEventArgs(velrabexOrder.OnlineOrderId, factureId));
        }

        /// <summary>
        /// Replaces the stored order with the pushed data. It deletes every detail row, copies the
        /// fields with the same ×10 scaling as insertOrderInDb, resets AcceptDate to now, and
        /// re-adds the details with OrderId set. Returns null when no accepted row exists.
        /// </summary>
        private OnlineOrdersVelrabex updateOrder(Order order, OnlineService onlineService)
        {
            var velrabexOrder = onlineService.VelrabexOrders.Find(o => o.OrderCode == order.OrderCode && o.AcceptDate != null);

            if (velrabexOrder == null)
                return null;

            var velrabexOrderDetails = onlineService.OnlineOrdersDetail.FindWhere(o => o.OrderId == velrabexOrder.OnlineOrderId).ToList();

            foreach (var velrabexOrderDetail in velrabexOrderDetails)
            {
                onlineService.OnlineOrdersDetail.Delete(velrabexOrderDetail.Id);
            }


            velrabexOrder.AddressId = order.AddressId;
            velrabexOrder.AddressPhone = order.AddressPhone;
            velrabexOrder.CellPhone = order.CellPhone;
            velrabexOrder.Comment = order.Comment;
            velrabexOrder.ContainerPriceDeltaLimit = order.ContainerPriceDeltaLimit * 10;
            velrabexOrder.DeliveryDeltaLimit = order.DeliveryDeltaLimit * 10;
            velrabexOrder.DeliveryPrice = order.DeliveryPrice * 10;
            velrabexOrder.DeliveryTime = order.DeliveryTime;
            velrabexOrder.DeltaLimit = order.DeltaLimit * 10;
            velrabexOrder.DiscountForAll = order.DiscountForAll;
            velrabexOrder.DiscountType = order.DiscountType;
            velrabexOrder.DiscountValue = order.DiscountValue * 10;
            velrabexOrder.ExpeditionType = order.ExpeditionType;
            velrabexOrder.FullName = order.FullName;
            velrabexOrder.HasDeliveryPriceTax = order.HasDeliveryPriceTax;
            velrabexOrder.HasPackingPriceTax = order.HasPackingPriceTax;
            velrabexOrder.HasProductsPriceTax = order.HasProductsPriceTax;
            velrabexOrder.InPlaceDelivery = order.DeliveryType == DeliveryType.Delivery ? false : true;
            velrabexOrder.MaxDeliveryTime = order.MaxDeliveryTime;
            velrabexOrder.OrderCode = velrabexOrder.OrderCode;
            velrabexOrder.OrderDate = order.OrderDate;
            velrabexOrder.PackingPrice = order.PackingPrice * 10;
            velrabexOrder.PaymentTypeId = (int)order.PaymentType;
            velrabexOrder.PreparationTime = order.PreparationTime;
            velrabexOrder.Price = order.Price * 10;
            velrabexOrder.StatusCode = order.StatusCode;
            velrabexOrder.Subscription = order.Subscription;
            velrabexOrder.Tax = order.Tax;
            velrabexOrder.TaxEnabled = order.TaxEnabled;
            velrabexOrder.TaxOrder = order.TaxOrder * 10;
            velrabexOrder.TaxIncluded = order.TaxIncluded;
            velrabexOrder.UserAddress = order.UserAddress;
            velrabexOrder.BikerName = order.BikerName;
            velrabexOrder.AcceptDate = getMiladiAddHourDateTime(0);

            onlineService.VelrabexOrders.Update(velrabexOrder);

            foreach (var product in order.Products)
            {
                var oDetail = new OnlineOrderDetail
                {
                    DiscountPrice = (product.Discount ?? 0) * 10,
                    Description = "",
                    Price = product.Price * 10,
                    Quantity = product.Quantity,
                    TaxPercent = order.TaxEnabled && order.HasProductsPriceTax ? (int)(product.Tax *100) : 0,
                    WareId = product.Id,
                    OrderId = velrabexOrder.OnlineOrderId
                };

                onlineService.OnlineOrdersDetail.Add(oDetail);
            }

            logger.Info($"Update Order => OrderCode = {order.OrderCode} ,,, OrderStatus = {order.StatusCode} ");
            return velrabexOrder;
        }

        /// <summary>
        /// Builds a Facture from the stored order and its details, which are already ×10. It
        /// computes totals, saves through CreateNewInvoice, and returns the Id present on the
        /// invoice afterwards. The current security user is recorded as the user.
        /// </summary>
        private int createFacture(OnlineOrdersVelrabex velrabexOrder)
        {

            var salesService = DependencyInjection.Controller.GetService<IFactureService>();
            var securityService = DependencyInjection.Controller.GetService<ISecurityService>();
            var accountingService = DependencyInjection.Controller.GetService<IFinancialYearService>();
            DependencyInjection.Controller.GetService<ISaleFactureService>();

            var invoice = new Facture();
            invoice.UserId = securityService.CurrentUser.Id;
            invoice.IsDeleted = false;
            // Subscription must parse as an int member id.
            invoice.MemberId = int.Parse(velrabexOrder.Subscription);
            // InPlaceDelivery true gives ServiceType.Delivery; false gives Packaging.
            if (velrabexOrder.InPlaceDelivery)
            {
                invoice.ServiceKind = ServiceType.Delivery;
            }
            else
            {
                invoice.ServiceKind = ServiceType.Packaging;
            }
            invoice.Address = velrabexOrder.UserAddress;
            invoice.Descriptions = velrabexOrder.Comment;
            // Only PaymentType.Cash is marked paid off at once, with the current time and user;
            // every other type is left unpaid.
            if(velrabexOrder.PaymentTypeId == (int)PaymentType.Cash)// Cash On Delivery
            {
                invoice.IsPaidOff = true;
                invoice.PayoffDate = DateTime.Now;
                invoice.PayoffUserId = securityService.CurrentUser.Id;
            }
            else
            {
                invoice.IsPaidOff = false;
            }

            invoice.ExtraPaymentPrice = 0;
            invoice.DeliveryPaymentPrice = (int)velrabexOrder.DeliveryPrice;
            invoice.FactureOutputId = 1;
            invoice.FacturePrintCount = 0;
            invoice.IsDelivered = false;
            invoice.OrderPrintCount = 0;
            invoice.IsDebit = false;
            // An active financial year must exist for this lookup.
            invoice.FinancialYearId = accountingService.GetSingle(f => f.IsActive == true).Id;
            invoice.DriverSharePrice = 0;
            invoice.IsSavedForAccounting = false;
            invoice.TotalPrint = 0;
            invoice.IsReserved = false;
            invoice.DescriptionsTotalPrice = 0;
            invoice.SourceTypeId = 5;

            // The online discount source is set only when the order-level discount is nonzero.
            if(velrabexOrder.DiscountValue != 0)
            invoice.DiscountSourceTypeId = Model.Discount.Enums.DiscountSourceType.OnlineDiscount;
            invoice.KitchenDescription = velrabexOrder.Comment;

            var container = velrabexOrder.OnlineOrder.OnlineOrderDetails.ToList();

            var deliveryPrice = (int)velrabexOrder.DeliveryPrice;
            // Total discount is the order-level DiscountValue plus each line's DiscountPrice times
            // its quantity; null values count as 0.
            var discountPrice = velrabexOrder.DiscountValue + container.Sum(o => (o.DiscountPrice ?? 0) * (o.Quantity ?? 0));
            var totalPacking = (int)velrabexOrder.PackingPrice;
            var deliveryHasTax = velrabexOrder.HasDeliveryPriceTax;
            var packingHasTax = velrabexOrder.HasPackingPriceTax;

            // Worked example: one line with Price 90000, DiscountPrice 10000 and Qty 2, no order
            // discount, taxed delivery 20000, untaxed packing 5000 and Tax 0.09. That gives
            // 180000+20000+20000 = 220000, minus 20000 = 200000, tax 18000, delivery tax 1800, and
            // a raw total of 200000+18000+5000 = 223000.
            var pureTotalPrice = container.Sum(o => (o.Price ?? 0) * (o.Quantity ?? 0)) +
                                    container.Sum(o => (o.DiscountPrice ?? 0) * (o.Quantity ?? 0)) +
                                    (deliveryHasTax ? deliveryPrice : 0) +
                                    (packingHasTax ? totalPacking : 0);

            var pureTotal = pureTotalPrice - discountPrice;
            // The (int) casts truncate toward zero, so any fraction of a tax amount is dropped.
            var taxPrice = (int)(pureTotal * velrabexOrder.Tax);
            var deliveryTaxPrice = (int)((deliveryHasTax ? deliveryPrice : 0) * velrabexOrder.Tax);
            var rawTotalPrice = pureTotal + taxPrice + (deliveryHasTax ? 0 : deliveryPrice) + (packingHasTax ? 0 : totalPacking);
            // RoundedPrice is whatever separates the platform's own total from the total built
            // here, so the invoice still adds up to velrabexOrder.Price. Example: Price 130800 and
            // rawTotalPrice 130790 give 10.
            var roundedPrice = (int)velrabexOrder.Price - rawTotalPrice;
            // The packing total and discount total go into ServiceTaxPercent and DiscountPercent;
            // ServiceTaxPrice and DiscountPrice below get the same amounts. TaxPercent is Tax×100,
            // truncated.
            invoice.ServiceTaxPercent = totalPacking;
            invoice.DiscountPercent = discountPrice;
            invoice.TaxPercent = (int)(velrabexOrder.Tax * 100);


            int counter = 1;
            int waresTotalPrice = 0;
            foreach (var item in container)
            {
                FactureContainer fc = new FactureContainer();
                fc.DefaultDiscountPercent = 0;
                fc.DefaultDiscountPrice = 0;
                fc.DefaultWareCategoryDiscountPercent = 0;
                fc.DefaultWareCategoryDiscountPrice = 0;
                fc.DescriptionPrice = 0;
                fc.ServiceTaxPercent = 0;
                fc.ServiceTaxPrice = 0;
                // The line discount percent is integer math on the gross unit price:
                // 10000×100/100000 = 10. A zero denominator gives 0.
                fc.DiscountPercent = (item.DiscountPrice + item.Price) == 0 ? 0 : item.DiscountPrice * 100 / (item.DiscountPrice + item.Price);
                fc.DiscountPrice = item.DiscountPrice;
                fc.MenuId = 1;
                // Quantity is stored negated, so 2 becomes -2.
                fc.Quantity = -item.Quantity;
                fc.RowNumber = counter++;
                fc.TaxPercent = (double)(int)(velrabexOrder.Tax * 100);
                // Line tax is quantity × net price × Tax, truncated: 2×90000×0.09 = 16200.
                fc.TaxPrice = (int)((item.Quantity ?? 0) * (item.Price ?? 0) * velrabexOrder.Tax);
                fc.UnitPrice = item.Price + item.DiscountPrice;
                fc.UsePrice2 = false;
                fc.WareId = item.WareId;

                invoice.FactureContainers.Add(fc);

                // Accumulates gross amounts (net plus discount), so the example line adds 2×100000
                // = 200000.
                waresTotalPrice += (item.Quantity ?? 0) * ((item.Price ?? 0) + (item.DiscountPrice ?? 0));
            }




            invoice.DeliveryPaymentDiscountPrice = 0;
            invoice.DeliveryPaymentTaxPrice = deliveryTaxPrice;
            invoice.WaresTotalPrice = waresTotalPrice;
            invoice.ServiceTaxPrice = totalPacking;
            invoice.DiscountPrice = discountPrice;
            invoice.TaxPrice = taxPrice;
            invoice.RoundedPrice = roundedPrice;
            invoice.HasDiscountGroup = false;
            invoice.WareDefaultDiscountTotalPrice = 0;
            invoice.EarnestMoneyPrice = 0;
            invoice.PaidOffByBankPosPrice = 0;
            invoice.PaidOffByCompanyCardPrice = 0;

            salesService.CreateNewInvoice(invoice);

            return invoice.Id;
        }

        /// <summary>
        /// Percent of an amount: 50000 at 10 gives 5000.
        /// </summary>
        public double CalculateServiceTaxPrice(double amount, double serviceTaxPercent)
        {
            return amount * serviceTaxPercent / 100;
        }

        /// <summary>
        /// Sums the service charge for each detail, with null price or quantity counting as 0.
        /// Convert.ToInt32 rounds the total to the nearest int, with halves going to the even
        /// neighbour.
        /// </summary>
        public int CalculateServiceTaxPrice(List<OnlineOrderDetail> orderDetails, double serviceTaxPercent)
        {
            double total = 0;
            foreach (OnlineOrderDetail orderDetail in orderDetails)
            {
                total += CalculateServiceTaxPrice((orderDetail.Price.GetValueOrDefault() * orderDetail.Quantity.GetValueOrDefault()), serviceTaxPercent);
            }

            return Convert.ToInt32(total);
        }

        /// <summary>
        /// A discount of 100 or less is taken as a percent already; a larger one is an amount
        /// turned into a rounded percent of amount. Example: 20000 on 200000 gives 10. A zero
        /// amount gives 0.
        /// </summary>
        public int CalculateDiscountPercent(double amount, int discount)
        {
            if (discount <= 100)
                return discount;

            if (amount == 0)
                return 0;

            return Convert.ToInt32((discount / amount) * 100);
        }

        public double CalculateDiscountPrice(double amount, double discountPercent)
        {
            return amount * discountPercent / 100;
        }

        /// <summary>
        /// For each line, the service charge is rounded to an int and added before the discount is
        /// applied. Example: 10000×3 at 10% service and 20% discount gives 30000+3000 = 33000 and a
        /// discount of 6600.
        /// </summary>
        public int CalculateDiscountPrice(List<OnlineOrderDetail> orderDetails, double serviceTaxPercent, double discountPercent)
        {
            double total = 0;
            double serviceTaxPrice = 0;
            foreach (OnlineOrderDetail orderDetail in orderDetails)
            {
                serviceTaxPrice = CalculateServiceTaxPrice(orderDetail.Price.GetValueOrDefault() * orderDetail.Quantity.GetValueOrDefault(), serviceTaxPercent);
                total += CalculateDiscountPrice(orderDetail.Price.GetValueOrDefault() * orderDetail.Quantity.GetValueOrDefault() + Convert.ToInt32(serviceTaxPrice), discountPercent);
            }

            return Convert.ToInt32(total);
        }

        /// <summary>
        /// Same rule as CalculateDiscountPercent, but the percent comes back as a double without
        /// rounding.
        /// </summary>
        public double CalculateTaxPercent(double amount, int tax)
        {
            if (tax <= 100)
                return tax;

            if (amount == 0)
                return 0;

            return (tax / amount * 100);
        }

        public int CalculateTaxPrice(double amount, double taxPercent)
        {
            return Convert.ToInt32(amount * taxPercent / 100);
        }

        /// <summary>
        /// Links the facture and marks the order AcceptedByOperator with the current time. If the
        /// online order is missing, this only logs, and the facture already created stays in place.
        /// </summary>
        private void setOnlineOrderAsAccepted(OnlineOrdersVelrabex velrabexOrder, int factureId, OnlineService onlineService)
        {
            var order = onlineService.OnlineOrders.Find(o => o.Id == velrabexOrder.OnlineOrderId);
            if (order == null)
            {
                logger.Info("Online Order Not Accepted : " + factureId);
                return;
            }

            order.OrderStatus = (int)OrderStatusType.AcceptedByOperator;
            order.DateChecked = getMiladiAddHourDateTime(0);
            order.FactureId = factureId;
            onlineService.OnlineOrders.Update(order);
            logger.Info("Online Order Accepted : " + factureId);
            Log(String.Format("Accepted Telrotec Order => FactureId = {0} ,,, OrderCode = {1}", factureId, velrabexOrder.OrderCode), MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// Uses the newest row for the code, by OnlineOrderId, and marks both it and its
        /// OnlineOrder Canceled with one timestamp. Any facture already linked is left untouched.
        /// </summary>
        private void processCanceledOrder(Order order)
        {
            using (LORVIROBankAccountingEntities context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                OnlineService onlineService = new OnlineService(context);

                var velrabexOrder = onlineService.VelrabexOrders.FindWhere(s => s.OrderCode == order.OrderCode)
                    .OrderByDescending(o => o.OnlineOrderId).FirstOrDefault();

                if (velrabexOrder == null)
                    return;

                var d = getMiladiAddHourDateTime(0);

                velrabexOrder.StatusCode = (int)VelrabexOrderStatus.Canceled;
                velrabexOrder.RejectDate = d;
                onlineService.VelrabexOrders.Update(velrabexOrder);

                velrabexOrder.OnlineOrder.OrderStatus = (int)OrderStatusType.Canceled;
                velrabexOrder.OnlineOrder.DateChecked = d;
                onlineService.OnlineOrders.Update(velrabexOrder.OnlineOrder);
                logger.Info("Online Order Canceled : " + velrabexOrder.OrderCode);
            }

        }

        /// <summary>
        /// Catches up on orders sent while this client was offline, looking back hoursAgo hours. The
        /// platform is asked for only the first 50 orders in that window.
        /// </summary>
        private void initOrdersNotreceived(OnlineService onlineService, int hoursAgo)
        {
            var startDateTime = (DateTime.Now).AddHours(-hoursAgo);
            // A fixed en-US culture keeps the date text the same whatever the machine's culture
            // is. The H specifier gives hours without a leading zero, so 9:05 is written as
            // 9:05:00.
            var culture = new CultureInfo("en-US", false);
            string firstDate = startDateTime.ToString("yyyy-MM-dd H:mm:ss", culture);
            string secondDate = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss", culture);

            var orders = new List<Order>();
            var result = OrderManager.GetAllOrders(_vendorId, firstDate, secondDate, 0, 50);
            if (result.Status == true)
            {
                orders = result.Response;
            }

            // Local rows are matched by the platform's OrderDate within the same window.
            var receivedOrders = onlineService.VelrabexOrders.FindWhere(s => s.OrderDate>startDateTime).ToList();

            // Except yields the distinct codes the platform returned that have no local row.
            var ordersNotReceivedIdList = orders.Select(o => o.OrderCode).Except(receivedOrders.Select(r => r.OrderCode));

            // New, Created, Pending and Scheduled are taken as new orders, as processNewOrder does.
            foreach (var order in orders.Where(o => ordersNotReceivedIdList.Contains(o.OrderCode) && (o.StatusCode == (int)VelrabexOrderStatus.New || 
                                                    o.StatusCode == (int)VelrabexOrderStatus.Created || o.StatusCode == (int)VelrabexOrderStatus.Pending || o.StatusCode == (int)VelrabexOrderStatus.Scheduled)))
            {
                logger.Info("Order in off mode : " + order.OrderCode);
                createNewOnlineOrder(order);
            }

            // Stored orders whose platform status has changed go through processNewOrder, so an
            // Accepted one is invoiced if this machine accepted it and a Canceled one is canceled.
            foreach(var order in orders.Where(o => receivedOrders.Exists(r => r.OrderCode == o.OrderCode && r.StatusCode != o.StatusCode)))
            {
                logger.Info("Order that status is changed : " + order.OrderCode);
                processNewOrder(order);
            }
        }

        /// <summary>
        /// Only the message is written; the method argument is not used in the log text.
        /// </summary>
        private void Log(string message, MethodBase method)
        {
            Logger.Info(message);
        }

        /// <summary>
        /// Each raise helper checks for subscribers, so with no subscribers nothing happens.
        /// </summary>
        private void onConnectionStatusChanged()
        {
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(this, (new EventArgs()));
            }
        }

        private void onNewOrderReceived(OnlineOrderEventArgs args)
        {
            if (NewOrderReceived != null)
            {
                NewOrderReceived(this, args);
            }
        }

        private void onNewOrderAccepted(OnlineOrderEventArgs args)
        {
            if (NewOrderAccepted != null)
            {
                NewOrderAccepted(this, args);
            }
        }

        private void onNewMessageReceived(MessageReceivedEventArgs args)
        {
            if (NewMessageReceived != null)
            {
                NewMessageReceived(this, args);
            }
        }

        /// <summary>
        /// Adds the given hours to the current local time through GregorianCalendar; with 0, as
        /// every call here passes, the result equals DateTime.Now.
        /// </summary>
        private DateTime getMiladiAddHourDateTime(int hour)
        {
            GregorianCalendar calendar = new GregorianCalendar();
            return calendar.AddHours(DateTime.Now, hour);
        }

        #endregion

    }
}
