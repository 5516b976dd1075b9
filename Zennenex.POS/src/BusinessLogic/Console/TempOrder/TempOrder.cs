/*
 * Static entry points for pending orders that resolve the sales services through Controller on
 * each call and hand the work to them. Every method logs a failure through the log4net logger and
 * rethrows it as an ApplicationException holding only the original message. Edit is the one method
 * that combines several service calls, coordinating the item service and the order service inside
 * one transaction.
 */
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using System.Linq.Expressions;
using System.Transactions;
using log4net;
using Zennenex.Infrastructure.Setting;

namespace Zennenex.POS.BusinessLogic.Console.TempOrder
{
    public class TempOrder
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        /// <summary>
        /// The logger is chosen by the appender name read from Settings when the class is first
        /// used.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        public static List<POS.Model.Sales.EntityModels.TempOrder> GetAll()
        {
            try
            { 
                // Each string is a dotted path from the order through its related objects. For
                // example, TempOrderItems.Ware.WareDescriptions.Description walks from item to
                // ware to ware description to description. The array is handed to the service
                // unchanged.
                var includeProperties = new string[]
                {
                    "TempOrderItems",
                    "Member",
                    "Member.MemberGroups",
                    "Member.MemberKind",
                    "Member.Region",
                    "Member.MemberAddresses",
                    "TempOrderItems.Ware",
                    "TempOrderItems.Ware.WareDescriptions",
                    "TempOrderItems.Ware.WareDescriptions.Description",
                    "TempOrderItems.TempOrderItemDescriptions",
                    "TempOrderItems.TempOrderItemDescriptions.Description"
                };
                return Controller.GetService<ITempOrderService>().GetAll(includeProperties);
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                // Callers get only the message text. The full exception reaches the log on the
                // previous line.
                throw new ApplicationException(ex.Message);
            }
        }

        public static int GetCount(int serviceType)
        {
            try
            {
                return Controller.GetService<ITempOrderService>().GetCount(serviceType);
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }

        public static POS.Model.Sales.EntityModels.TempOrder Add(POS.Model.Sales.EntityModels.TempOrder tempOrder)
        {
            try
            {
                tempOrder = Controller.GetService<ITempOrderService>().Add(tempOrder);
                return tempOrder;
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }

        public static POS.Model.Sales.EntityModels.TempOrder Edit(POS.Model.Sales.EntityModels.TempOrder tempOrder)
        {
            try
            {
                // Items are replaced rather than merged. Every stored item of this order is
                // deleted first, then the order is saved, then the saved order's items are added
                // again, all in one transaction, so a failure in any step keeps the stored items.
                var tempOrderItemsService = Controller.GetService<ITempOrderItemService>();

                using (var scope = new TransactionScope())
                {
                    // Stored items are matched by the order's Id, so an order with no stored items
                    // simply skips the delete loop.
                    var tempOrderItemsService_Work = tempOrderItemsService.GetMany(c => c.TempOrderId == tempOrder.Id);
                    foreach (var tempOrderItemsService_WorkItem in tempOrderItemsService_Work)
                    {
                        tempOrderItemsService.Delete(tempOrderItemsService_WorkItem);
                    }

                    var tempOrderService = Controller.GetService<ITempOrderService>();
                    tempOrder = tempOrderService.Edit(tempOrder);

                    // The items come from the order returned by Edit. If its TempOrderItems is
                    // null, the loop throws, Complete is never reached and the deletes roll back.
                    foreach (var tempOrderItem in tempOrder.TempOrderItems)
                    {
                        tempOrderItemsService.Add(tempOrderItem);
                    }
                    // Without this call, disposing the scope at the end of the using block rolls
                    // back everything done inside it.
                    scope.Complete();
                }

                return tempOrder;
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }

        public static void Delete(int id)
        {
            try
            {
                // Removal by id is left entirely to the service's DeleteTempOrder.
                Controller.GetService<ITempOrderService>().DeleteTempOrder(id);
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }
    }
}
