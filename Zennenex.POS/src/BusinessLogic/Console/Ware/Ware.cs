/*
 * Static and instance pass-throughs to the ware service for minimum-quantity calculation, status
 * saving and ware lookup by ids. Failures are not logged here; each is rethrown as an
 * ApplicationException carrying only the original message.
 */
using System;
using System.Collections.Generic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.BusinessLogic.Console.Ware
{
    public class Ware
    {
        /// <summary>
        /// A null branchId is passed through unchanged; how it is treated is up to the service.
        /// </summary>
        public List<ItemMinimumQuantity> CalculateInventoryTransactionsItemMinimumQuantity(int? branchId)
        {
            try
            {
                return Controller.GetService<IWareService>().CalculateInventoryTransactionsItemMinimumQuantity(branchId);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// A null wareId is forwarded as it is, together with the status flag.
        /// </summary>
        public static void SaveStatus(int? wareId, bool status)
        {
            try
            {
                Controller.GetService<IWareService>().SaveStatus(wareId, status);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public static List<WareInfo> GetWares(List<int> Ids)
        {
            try
            {
                return Controller.GetService<IWareService>().GetWares(Ids);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
