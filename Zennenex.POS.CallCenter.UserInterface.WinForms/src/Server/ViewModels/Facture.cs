/*
 * Holds one facture as a list of FactureContainer lines and works out its money totals from those
 * lines each time they are read. Lines enter through AddFactureContainer. It either merges a new
 * line into an existing one with the same ware, menu, unit price and description text, or appends
 * it with the next row number. DecreaseFactureContainer lowers a line's quantity, finding the line
 * either by ids and price or by row number. It drops the line at zero or below and closes the gap
 * in row numbers. DiscountPrice is stored rather than derived, so a percent discount only matches
 * the current totals if SetDiscount is called again after items or the delivery price change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ViewModels
{
    public class Facture
    {
        #region Constructor

        public Facture()
        {
            // The list starts empty so the derived totals sum to zero instead of failing on a null
            // list.
            FactureContainers = new List<FactureContainer>();
            MemberId = 1;
        }

        #endregion

        #region Properties

        public int Id { get; set; }
        public int UserId { get; set; }
        public int MemberId { get; set; }
        public int ServiceKind { get; set; }
        public DateTime Date { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? DeleteDate { get; set; }
        public bool IsDelivered { get; set; }
        public DateTime? DeliverDate { get; set; }
        public bool IsPaidOff { get; set; }
        public DateTime? PayoffDate { get; set; }
        public string Address { get; set; }
        public string Descriptions { get; set; }
        /// <summary>
        /// Only SetDiscount sets this; it stays zero when the discount was given as a fixed amount.
        /// </summary>
        public int DiscountPercent { get; private set; }
        public int ServiceTaxPercent { get; set; }
        public int TaxPercent { get; set; }

        public int WaresTotalPrice { get { return FactureContainers.Sum(fc => fc.TotalWarePrice); } }
        public int DescriptionsTotalPrice { get { return FactureContainers.Sum(fc => fc.TotalDescriptionsPrice); } }
        /// <summary>
        /// Service tax applies to wares plus descriptions only, and the int cast truncates: 1,999
        /// at 10% is 199.9, stored as 199.
        /// </summary>
        public int ServiceTaxPrice { get { return (int)((WaresTotalPrice + DescriptionsTotalPrice) * (ServiceTaxPercent / 100.0)); } }
        public int DeliveryPaymentPrice { get; set; }
        public int DiscountPrice { get; private set; }
        /// <summary>
        /// Tax is taken after service tax and delivery, minus the discount: wares 1,000 + service
        /// 100 + delivery 50 - discount 115 = 1,035, and at 9% that gives 93.
        /// </summary>
        public int TaxPrice { get { return (int)((WaresTotalPrice + DescriptionsTotalPrice + ServiceTaxPrice + DeliveryPaymentPrice - DiscountPrice) * (TaxPercent / 100.0)); } }
        public int RoundedPrice { get; set; }
        /// <summary>
        /// RoundedPrice is added after tax, so it is not taxed itself.
        /// </summary>
        public int TotalPrice { get { return WaresTotalPrice + DescriptionsTotalPrice + ServiceTaxPrice + DeliveryPaymentPrice - DiscountPrice + TaxPrice + RoundedPrice; } }

        public int DriverSharePrice { get; set; }
        public int BranchId { get; set; }

        public List<FactureContainer> FactureContainers { get; set; }

        #endregion

        #region Methods

        public void AddFactureContainer(FactureContainer factureContainer)
        {
            processAddedItem(factureContainer);
        }

        public void DecreaseFactureContainer(int menuId, int wareId, int unitPrice, int count)
        {
            // Matches on menu, ware and unit price but ignores descriptions, so when several lines
            // qualify, the first one in list order is decreased.
            var matchList = FactureContainers.Where(fc => fc.MenuId == menuId & fc.WareId == wareId & fc.UnitPrice == unitPrice).ToList();
            if (matchList.Any())
                decreaseFactureContainer(matchList.First(), count);
        }

        public void DecreaseFactureContainer(FactureContainer factureContainer, int count)
        {
            // Only the argument's RowNumber is used, and the line held in this list is the one
            // changed, not the argument.
            var matchList = FactureContainers.Where(fc => fc.RowNumber == factureContainer.RowNumber).ToList();
            if (matchList.Any())
                decreaseFactureContainer(matchList.First(), count);
        }

        /// <summary>
        /// Values from 0 to 100 are read as a percent and values above 100 as a fixed amount;
        /// negatives, or amounts above the pre-discount subtotal, clear the discount. With a
        /// subtotal of 1,150: 10 gives 115, 500 gives 500, and 2,000 gives 0.
        /// </summary>
        public void SetDiscount(int value)
        {
            if (value < 0)
            {
                DiscountPercent = 0;
                DiscountPrice = 0;
                return;
            }
            if (value <= 100)
            {
                DiscountPercent = value;
                // The percent discount is taken from wares, descriptions, service tax and delivery
                // together, then truncated.
                DiscountPrice = (int)((WaresTotalPrice + DescriptionsTotalPrice + ServiceTaxPrice + DeliveryPaymentPrice) * (DiscountPercent / 100.0));
                return;
            }
            if (value > WaresTotalPrice + DescriptionsTotalPrice + ServiceTaxPrice + DeliveryPaymentPrice)
            {
                DiscountPercent = 0;
                DiscountPrice = 0;
            }
            else
            {
                DiscountPercent = 0;
                DiscountPrice = value;
            }
        }

        #endregion

        #region Helper Methods

        private void processAddedItem(FactureContainer factureContainer)
        {
            // Lines merge only when ware, menu, unit price and the AllDescriptions text all match;
            // the quantity is added to the first match and the passed object is not stored.
            var matchList = FactureContainers.Where(fc => fc.WareId == factureContainer.WareId & fc.MenuId == factureContainer.MenuId & fc.UnitPrice == factureContainer.UnitPrice & fc.AllDescriptions == factureContainer.AllDescriptions).ToList();
            if (matchList.Any())
            {
                var container = matchList[0];
                container.Quantity += factureContainer.Quantity;
                return;
            }
            // Row numbers run from 1 to Count with no gaps, kept that way by
            // decreaseFactureContainer, so Count + 1 is the next free number.
            factureContainer.RowNumber = FactureContainers.Count + 1;
            FactureContainers.Add(factureContainer);
        }

        private void decreaseFactureContainer(FactureContainer factureContainer, int count)
        {
            factureContainer.Quantity -= count;
            // Removal happens once the quantity reaches zero or goes below it.
            if (factureContainer.Quantity <= 0)
            {
                // Later rows shift down by one so the numbering stays contiguous, which the
                // RowNumber lookup and the next Count + 1 rely on.
                var list = FactureContainers.Where(fc => fc.RowNumber > factureContainer.RowNumber).ToList();
                foreach (var item in list)
                    item.RowNumber--;
                FactureContainers.Remove(factureContainer);
            }
        }

        #endregion
    }
}
