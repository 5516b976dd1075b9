/*
 * Ware repository whose methods each open the context in a using block, pass their arguments
 * straight to a matching context routine and dispose the context when it returns. Results are
 * returned as List, which is already in memory, so they stay usable after disposal.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareRepository : GenericEntityRepository<Ware, LegacyInventoryContext>, IWareRepository
    {
        public Ware AddWithIdentity(Ware entity)
        {
            using (var context = Context)
            {
                // Returns the same instance that was passed in, so the caller sees whatever the
                // context routine set on it.
                context.InsertWareWithIdentity(entity);
                return entity;
            }
        }

        public List<ItemMinimumQuantity> CalculateInventoryTransactionsItemMinimumQuantity(int? branchId)
        {
            using (var context = Context)
            {
                // A null branchId is passed on unchanged, and its meaning is left to the context
                // routine.
                return context.CalculateInventoryTransactionsItemMinimumQuantity(branchId);
            }
        }

        public void SaveStatus(int? wareId, bool status)
        {
            using (var context = Context)
            {
                // A null wareId is passed through as is, together with the status flag.
                context.SaveStatus(wareId, status);
            }
        }

        public void ResetStatusForFinishedWareInPreviousDays()
        {
            using (var context = Context)
            {
                context.ResetStatusForFinishedWareInPreviousDays();
            }
        }


        public List<WareInfo> GetWares(List<int> Ids)
        {
            using (var context = Context)
            {
                return context.GetWares(Ids);
            }
        }

        public List<string> IsExistsFinishWare(string wareIds)
        {
            using (var context = Context)
            {
                // wareIds is a single string, passed through as is rather than parsed into a list.
                return context.IsExistsFinishWare(wareIds);
            }
        }
    }
}
