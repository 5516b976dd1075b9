using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TableDependency.SqlClient;
using TableDependency.SqlClient.Base.Enums;
using TableDependency.SqlClient.Base.EventArgs;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;
using Zennenex.POS.SettingController.Business.Services;
using Facture = Zennenex.POS.Model.Sales.EntityModels.Facture;

namespace Zennenex.POS.BusinessLogic.Console.Online
{
    /// <summary>
    /// The console's online-order page over the online tables (Zennenex.POS.Online.Lorviro's OnlineService) and the
    /// platforms' clients (its OnlineGateway): the pending, accepted and rejected lists, accept and
    /// reject, the store's open status, and a watch on the OnlineOrder table.
    /// </summary>
    public static partial class Online
    {
        public enum OrderState
        {
            Success,
            UnSuccess,
            ReCall
        }

        /// <summary>
        /// Raised with OnlineEventArgs (the changed order with what the page shows of it, and the
        /// change) whenever a row of the OnlineOrder table is inserted, updated or deleted.
        /// </summary>
        public static event EventHandler ChangeOnlineOrdersEventHandler;

        private static SqlTableDependency<OnlineOrder> _tblDependencyOnlineOrder;

        private static readonly string[] OrderParts =
        {
            "OnlineInterface", "MEMBER.MemberPhones", "MEMBER.REGION", "FACTURE.USER", "OnlineOrderCoupon",
            "OnlineOrderDetails.WARE", "OnlineOrderDetails.OnlineOrderDetailDescriptions.DESCRIPTION", "OnlineOrdersVelrabexs"
        };

        private static T Use<T>(Func<OnlineService, T> job)
        {
            using (var context = new LORVIROBankAccountingEntities(CurrentSettings.OnlineConnectionString))
            {
                return job(new OnlineService(context));
            }
        }

        private static List<OnlineOrder> GetOrders(OnlineService service, Func<IQueryable<OnlineOrder>, IQueryable<OnlineOrder>> filter)
        {
            IQueryable<OnlineOrder> orders = service.OnlineOrders.GetAll();
            foreach (var part in OrderParts)
                orders = orders.Include(part);
            return filter(orders).ToList();
        }

        /// <summary>
        /// Starts the platforms' clients.
        /// </summary>
        public static void Connect()
        {
            Use(service => { OnlineGateway.Instance.StartConnection(service); return 0; });
        }

        /// <summary>
        /// Marks every active interface as up and running (or out of service when the console
        /// closes).
        /// </summary>
        public static void SetOnlineInterfaceStatus(bool isOnline)
        {
            Use(service =>
            {
                foreach (var onlineInterface in service.Interfaces.FindWhere(i => i.IsActive == true).ToList())
                {
                    onlineInterface.OnlineStatus = (byte)(isOnline ? StoreStatusType.UpAndRunning : StoreStatusType.OutOfService);
                    service.Interfaces.Update(onlineInterface, false);
                }
                return service.Interfaces.Save();
            });
        }

        public static int GetCountOnlineOrders()
        {
            return Use(service => service.OnlineOrders.FindWhere(o => o.OrderStatus == (byte)OrderStatusType.Created).Count());
        }

        /// <summary>
        /// The orders waiting for the operator, oldest first.
        /// </summary>
        public static List<OnlineOrder> GetAllOrders()
        {
            return Use(service => GetOrders(service, q => q.Where(o => o.OrderStatus == (byte)OrderStatusType.Created).OrderBy(o => o.Id)));
        }

        /// <summary>
        /// Today's orders accepted by an operator or automatically.
        /// </summary>
        public static List<OnlineOrder> GetAcceptedOrders()
        {
            var today = DateTime.Today;
            return Use(service => GetOrders(service, q => q.Where(o => (o.OrderStatus == (byte)OrderStatusType.AcceptedByOperator
                || o.OrderStatus == (byte)OrderStatusType.AutoAccepted) && o.DateCreated >= today)));
        }

        /// <summary>
        /// Today's orders the platform canceled.
        /// </summary>
        public static List<OnlineOrder> GetRejectedOrders()
        {
            var today = DateTime.Today;
            return Use(service => GetOrders(service, q => q.Where(o => o.OrderStatus == (byte)OrderStatusType.Canceled && o.DateCreated >= today)));
        }

        public static OnlineOrder GetOnlineOrder(int onlineOrderId)
        {
            return Use(service => GetOrders(service, q => q.Where(o => o.Id == onlineOrderId)).FirstOrDefault());
        }

        /// <summary>
        /// Accepts a waiting order on its platform at the given total, with the preparation and
        /// delivery times its Velrabex record holds (as Zennenex.POS.Online.UI.Forms's dialog offers them: none to prepare a
        /// DELIVERY order). ReCall when another station has already handled it; Success when the
        /// order is accepted with its invoice, which then replaces the given order; UnSuccess while
        /// the platform has not confirmed it yet.
        /// </summary>
        public static OrderState AcceptOrder(ref OnlineOrder order, int totalPrice)
        {
            var orderId = order.Id;
            var velrabex = order.OnlineOrdersVelrabexs.FirstOrDefault();
            var preparationTime = velrabex == null || velrabex.ExpeditionType?.ToLower() == "delivery" ? 0 : velrabex.PreparationTime;
            var deliveryTime = velrabex?.DeliveryTime ?? 0;
            var current = GetOnlineOrder(orderId);
            if (current == null || current.OrderStatus != (byte)OrderStatusType.Created)
                return OrderState.ReCall;

            Use(service =>
            {
                OnlineGateway.Instance.AcceptOrder(orderId, current.RegionId.GetValueOrDefault(), current.DeliveryPrice.GetValueOrDefault(),
                    totalPrice, preparationTime, deliveryTime, service);
                return 0;
            });

            var accepted = GetOnlineOrder(orderId);
            if (accepted == null || accepted.FactureId == null
                || (accepted.OrderStatus != (byte)OrderStatusType.AcceptedByOperator && accepted.OrderStatus != (byte)OrderStatusType.AutoAccepted))
                return OrderState.UnSuccess;
            order = accepted;
            return OrderState.Success;
        }

        /// <summary>
        /// Tells the platform of an accepted order that its invoice is ready.
        /// </summary>
        public static void OrderIsReady(int factureId)
        {
            Use(service =>
            {
                OnlineGateway.Instance.OrderIsReady(factureId, service);
                return 0;
            });
        }

        public static void RejectOrder(OnlineOrder order, int causeOfRejectId)
        {
            Use(service =>
            {
                OnlineGateway.Instance.RejectOrder(order.Id, causeOfRejectId, order.CauseOfRejectComment, service);
                return 0;
            });
        }

        /// <summary>
        /// Sends a contact request to the active Velrabex interface's platform.
        /// </summary>
        public static void TelrotecConnectionTest()
        {
            Use(service =>
            {
                var velrabex = service.Interfaces.Find(i => i.InterfaceType == (byte)OnlineInterfaceType.VelraBex && i.IsActive == true);
                if (velrabex == null)
                    throw new Exception("No active Velrabex interface");
                OnlineGateway.Instance.ContactUs(velrabex.OnlineInterfaceId, service);
                return 0;
            });
        }

        /// <summary>
        /// The member's invoices that are not deleted.
        /// </summary>
        public static List<Facture> GetMemberHistory(int memberId)
        {
            return Invoice.Invoice.GetFactures(f => f.MemberId == memberId && f.IsDeleted != true);
        }

        /// <summary>
        /// The order's prices: wares (price times quantity), the priced descriptions chosen on its
        /// lines, its discount, delivery, and the total (the order's own, or wares and descriptions
        /// less discount plus tax and delivery when it has none).
        /// </summary>
        public static void GetInvoicePrice(OnlineOrder order, out int delivery, out int warePrice, out int discountPrice,
            out int totalPrice, out int factureDescription)
        {
            var details = order.OnlineOrderDetails ?? new List<OnlineOrderDetail>();
            delivery = order.DeliveryPrice.GetValueOrDefault();
            warePrice = details.Sum(d => d.Price.GetValueOrDefault() * d.Quantity.GetValueOrDefault());
            discountPrice = order.DiscountPrice ?? details.Sum(d => d.DiscountPrice.GetValueOrDefault());
            factureDescription = details.Sum(d => d.Quantity.GetValueOrDefault() * (d.OnlineOrderDetailDescriptions ?? new List<OnlineOrderDetailDescription>())
                .Sum(x => x.DESCRIPTION == null ? 0 : x.DESCRIPTION.DESCRIPTION_PRICE_IN));
            totalPrice = order.TotalPrice ?? warePrice + factureDescription - discountPrice + order.TaxPrice.GetValueOrDefault() + delivery;
        }

        /// <summary>
        /// Watches the OnlineOrder table and raises ChangeOnlineOrdersEventHandler with each changed
        /// order read again with its interface, member, invoice and lines.
        /// </summary>
        public static void StartTblDependencyOnlineOrder()
        {
            _tblDependencyOnlineOrder = new SqlTableDependency<OnlineOrder>(CurrentSettings.ConnectionString, "OnlineOrder");
            _tblDependencyOnlineOrder.OnChanged += TblDependencyOnlineOrder_OnChanged;
            _tblDependencyOnlineOrder.OnError += (sender, e) => { throw e.Error; };
            _tblDependencyOnlineOrder.Start();
        }

        private static void TblDependencyOnlineOrder_OnChanged(object sender, RecordChangedEventArgs<OnlineOrder> e)
        {
            var order = e.ChangeType == ChangeType.Delete ? e.Entity : GetOnlineOrder(e.Entity.Id) ?? e.Entity;
            ChangeOnlineOrdersEventHandler?.Invoke(null, new OnlineEventArgs { OnlineOrder = order, ChangeType = e.ChangeType });
        }

        /// <summary>
        /// Stops the watch on the OnlineOrder table.
        /// </summary>
        public static void Dispose()
        {
            if (_tblDependencyOnlineOrder != null)
            {
                _tblDependencyOnlineOrder.Stop();
                _tblDependencyOnlineOrder.Dispose();
                _tblDependencyOnlineOrder = null;
            }
        }
    }
}
