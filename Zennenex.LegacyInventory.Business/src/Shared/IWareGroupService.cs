/*
 * WareGroup entity service that reads and saves the wares selected for a group, keyed by the group
 * id.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareGroupService : IEntityService<WareGroup>
    {
        List<Ware> GetSelectedWares(int id);
        void SaveSelectedWares(int wareGroupId, List<int> wareIds);
    }
}
