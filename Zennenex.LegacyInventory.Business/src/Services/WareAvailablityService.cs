/*
 * Fills in the available quantity of each requested ware for a branch, writing into the passed
 * objects. The wares are loaded in one query limited to records with no branch set. Only wares
 * that are found and use ware transactions get a quantity from the transaction service. The rest
 * get Double.MaxValue.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareAvailablityService : IWareAvailablityService
    {
        private IWareService _wareService;
        private IWareTransactionService _wareTransactionService;

        public WareAvailablityService(IWareService wareService, IWareTransactionService wareTransactionService)
        {
            _wareService = wareService;
            _wareTransactionService = wareTransactionService;
        }

        public void SetAvailablity(int branchId,List<WareAvailablity> checkingWares)
        {
            var wareIds = checkingWares.Select(w => w.WareId).ToList();
            // Because only wares with a null BranchId are loaded, an id whose ware has a branch
            // set is treated below like a missing ware.
            var wares =_wareService.GetMany(w => wareIds.Contains(w.Id) & w.BranchId==null);

            foreach (var checkingWare in checkingWares)
            {
                var ware = wares.Where(w => w.Id == checkingWare.WareId).FirstOrDefault();
                if (ware == null)            //This is a serious problem because no ware exists in client database.					
                    checkingWare.AvailableQuantity = Double.MaxValue;
                else if (ware.UseWareTransactions != true)
                    checkingWare.AvailableQuantity = Double.MaxValue;
                else
                    checkingWare.AvailableQuantity = _wareTransactionService.GetAvailableQuantity(branchId, checkingWare.WareId);
            }
        }
    }
}
