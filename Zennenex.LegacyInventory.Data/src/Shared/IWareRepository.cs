/*
 * Ware repository contract covering an AddWithIdentity insert and minimum quantity figures for
 * inventory items under a nullable branch id. It also saves a ware's status, resets the status of
 * finished ware, looks up ware info by a list of ids, and checks finished ware given ids as one
 * string.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IWareRepository : IEntityRepository<Ware>
    {
        Ware AddWithIdentity(Ware entity);

        List<ItemMinimumQuantity> CalculateInventoryTransactionsItemMinimumQuantity(int? branchId);

        void SaveStatus(int? wareId, bool status);

        void ResetStatusForFinishedWareInPreviousDays();

        List<WareInfo> GetWares(List<int> Ids);

        List<string> IsExistsFinishWare(string wareIds);
    }
}
