/*
 * Sets ware availability for one branch from a list of WareAvailablity entries.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareAvailablityService
    {
        void SetAvailablity(int branchId, List<WareAvailablity> wares);
    }
}
