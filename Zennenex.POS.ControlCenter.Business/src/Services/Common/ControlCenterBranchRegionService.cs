/*
 * Syncs a branch's delivery regions with a caller's list of BranchRegion entries, matching a
 * stored row's RegionId to an entry's Id. Stored rows with no matching entry are deleted, and
 * entries with no stored row are added with their prices. Matched rows are not left alone: their
 * delivery payment and driver share prices are overwritten from the input. So one call both sets
 * which regions a branch has and refreshes their prices.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchRegionService :
        GenericEntityService<ControlCenterBranchRegion, IControlCenterBranchRegionRepository>,
        IControlCenterBranchRegionService
    {
        public ControlCenterBranchRegionService(IControlCenterBranchRegionRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Example: with stored regions 2 and 5 and input regions 5 and 9, the call deletes region
        /// 2, edits region 5 with the new prices and adds region 9 with its prices. An empty list
        /// deletes all of the branch's regions.
        /// </summary>
        public void UpdateBranchRegions(int branchId, List<BranchRegion> regions)
        {
            List<ControlCenterBranchRegion> oldBranchRegions = _repository.GetMany(br => br.BranchId == branchId);

            foreach (ControlCenterBranchRegion branchRegion in oldBranchRegions)
            {
                if (!regions.Where(br => br.Id == branchRegion.RegionId).Any())
                {
                    _repository.Delete(branchRegion);
                }
            }
            foreach (BranchRegion branchRegion in regions)
            {
                // FirstOrDefault yields null when the region has no stored row, and that null
                // selects the add path below. Otherwise the first matching stored row is the one
                // updated.
                ControlCenterBranchRegion oldBranchRegion = oldBranchRegions.Where(br => br.RegionId == branchRegion.Id).FirstOrDefault();

                if (oldBranchRegion == null)
                {
                    ControlCenterBranchRegion newBranchRegion = new ControlCenterBranchRegion()
                    {
                        BranchId = branchId,
                        RegionId = branchRegion.Id,
                        DeliveryPaymentPrice = branchRegion.DeliveryPaymentPrice,
                        DriverSharePrice = branchRegion.DriverSharePrice
                    };

                    _repository.Add(newBranchRegion);
                }
                else
                {
                    // Edit is called for every matched region, even when both prices are
                    // unchanged.
                    oldBranchRegion.DeliveryPaymentPrice = branchRegion.DeliveryPaymentPrice;
                    oldBranchRegion.DriverSharePrice = branchRegion.DriverSharePrice;
                    _repository.Edit(oldBranchRegion);
                }
            }
        }
    }
}
