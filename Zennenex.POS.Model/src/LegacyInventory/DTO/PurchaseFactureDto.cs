/*
 * Header of a purchase facture from SellerAccountId. It carries a header-level discount, a
 * transportation cost, payoff state, inventory and accounting save flags, branch ids, and its row
 * list, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class PurchaseFactureDto
    {
        public PurchaseFactureDto()
        {
            PurchaseFactureContainers = new List<PurchaseFactureContainerDto>();
        }
        public int Id { get; set; }
        public int FinancialYearId { get; set; }
        public int SerialNumber { get; set; }
        public DateTime? Date { get; set; }
        public int OwnerUserId { get; set; }
        public int SellerAccountId { get; set; }
        /// <summary>
        /// This DiscountPrice is a nullable header amount, separate from the non-nullable
        /// DiscountPrice on each row.
        /// </summary>
        public int? DiscountPrice { get; set; }
        /// <summary>
        /// IsPaidOff is a plain bool here but nullable on the return facture.
        /// </summary>
        public bool IsPaidOff { get; set; }
        public DateTime? PayOffDate { get; set; }
        public string Descriptions { get; set; }
        public bool IsInventorySaved { get; set; }
        public DateTime? InventorySaveDate { get; set; }
        public bool IsAccountingSaved { get; set; }
        public DateTime? AccountingSaveDate { get; set; }
        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1

        //#Feature2:TransportationCostSystem
        public int? TransportationCost { get; set; }
        //#FeatureEnd2

        public List<PurchaseFactureContainerDto> PurchaseFactureContainers { get; set; }

    }
}
