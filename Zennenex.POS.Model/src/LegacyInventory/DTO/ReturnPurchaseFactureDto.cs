/*
 * Header of a purchase return to BuyerAccountId, optionally linked to a purchase facture. It
 * carries a discount, payoff state, save flags, branch ids, and a row list that the constructor
 * starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ReturnPurchaseFactureDto
    {
        public ReturnPurchaseFactureDto()
        {
            ReturnPurchaseFactureContainers = new List<ReturnPurchaseFactureContainerDto>();
        }
        public int Id { get; set; }
        public int FinancialYearId { get; set; }
        /// <summary>
        /// PurchaseFactureId is nullable, so a return need not reference any purchase.
        /// </summary>
        public int? PurchaseFactureId { get; set; }
        public int SerialNumber { get; set; }
        public int BuyerAccountId { get; set; }
        public int OwnerUserId { get; set; }
        public DateTime? Date { get; set; }
        public int? DiscountPrice { get; set; }
        /// <summary>
        /// IsPaidOff is nullable here, which gives an unset third state besides true and false.
        /// </summary>
        public bool? IsPaidOff { get; set; }
        public DateTime? PayoffDate { get; set; }
        public string Descriptions { get; set; }
        public bool IsInventorySaved { get; set; }
        public DateTime? InventorySaveDate { get; set; }
        public bool IsAccountingSaved { get; set; }
        public DateTime? AccountingSaveDate { get; set; }
        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1

        public List<ReturnPurchaseFactureContainerDto> ReturnPurchaseFactureContainers { get; set; }

    }
}
