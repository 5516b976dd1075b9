/*
 * Entity mapped to TempOrderItem: one priced line of a TempOrder with its extra description rows.
 * The FactureContainer constructor copies quantity, price, tax and discount fields and turns each
 * container description into a new TempOrderItemDescription. Clone copies the scalars but shares
 * the description collection and Ware. TempOrderId has no attribute and serves as the convention
 * foreign key to the TempOrder navigation. Line percentages are doubles, while the header's
 * percentages are ints.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using LegacyInventory.EntityModels;

    [Table("TempOrderItem")]
    public class TempOrderItem : ICloneable
    {
        /// <summary>
        /// Starts with an empty description set so that the FactureContainer constructor can add to
        /// it at once.
        /// </summary>
        public TempOrderItem()
        {
            this.TempOrderItemDescriptions = new HashSet<TempOrderItemDescription>();
        }

        /// <summary>
        /// orderId becomes TempOrderId, while Id keeps its default of 0 and Ware is not set.
        /// FactureContainerDescriptions must not be null, or the loop throws.
        /// </summary>
        public TempOrderItem(FactureContainer model, int orderId) : this()
        {
            this.TempOrderId = orderId;
            this.RowNumber = model.RowNumber;
            this.Descriptions = model.Descriptions;
            this.MenuId = model.MenuId;
            this.Quantity = model.Quantity;
            this.RowNumber = model.RowNumber;
            this.UnitPrice = model.UnitPrice;
            this.WareId = model.WareId;
            this.DescriptionPrice = model.DescriptionPrice;
            this.UsePrice2 = model.UsePrice2;
            this.ServiceTaxPercent = model.ServiceTaxPercent;
            this.ServiceTaxPrice = model.ServiceTaxPrice;
            this.DiscountPercent = model.DiscountPercent;
            this.DiscountPrice = model.DiscountPrice;
            this.TaxPercent = model.TaxPercent;
            this.TaxPrice = model.TaxPrice;
            this.DiscountSourceTypeId = model.DiscountSourceTypeId;
            this.BranchEntityId =   model.BranchEntityId;
            this.BranchId = model.BranchId;
            this.DefaultDiscountPercent = model.DefaultDiscountPercent;
            this.DefaultDiscountPrice = model.DefaultDiscountPrice;
            foreach (var item in model.FactureContainerDescriptions)
            {
                // Each new description gets only DescriptionId and UnitPrice; its Id,
                // TempOrderItemId and branch fields stay default. Its place in this item's
                // collection is what links it to the item when saved.
                this.TempOrderItemDescriptions.Add(new TempOrderItemDescription
                {
                    DescriptionId = item.DescriptionId,
                    UnitPrice = item.UnitPrice
                });
            }
        }
        #region Implementation of ICloneable

        /// <summary>
        /// Copies all scalars, but assigns Ware and TempOrderItemDescriptions by reference, so the
        /// clone and the source share one description collection. Adding a description to either
        /// one shows in both. The TempOrder navigation is not copied, leaving TempOrderId as the
        /// only link to the header.
        /// </summary>
        public object Clone()
        {
            return new TempOrderItem
            {
                Id = Id,
                TempOrderId = TempOrderId,
                RowNumber = RowNumber,
                WareId = WareId,
                MenuId = MenuId,
                Quantity = Quantity,
                UnitPrice = UnitPrice,
                DescriptionPrice = DescriptionPrice,
                Descriptions = Descriptions,
                BranchId = BranchId,
                BranchEntityId = BranchEntityId,
                UsePrice2 = UsePrice2,
                ServiceTaxPercent = ServiceTaxPercent,
                ServiceTaxPrice = ServiceTaxPrice,
                DiscountPercent = DiscountPercent,
                DiscountPrice = DiscountPrice,
                TaxPercent = TaxPercent,
                TaxPrice = TaxPrice,
                DiscountSourceTypeId = DiscountSourceTypeId,
                DefaultDiscountPercent = DefaultDiscountPercent,
                DefaultDiscountPrice = DefaultDiscountPrice,
                Ware = Ware,
                TempOrderItemDescriptions = TempOrderItemDescriptions
            };
        }

        #endregion

        [Key]
        public int Id { get; set; }

        public int? TempOrderId { get; set; }

        [Column("FACTURE_CONTAINER_ROW")]
        public int? RowNumber { get; set; }

        [Column("WARE_ID")]
        public int? WareId { get; set; }

        [Column("MENU_ID")]
        public int? MenuId { get; set; }

        /// <summary>
        /// Nullable double, so fractional quantities are allowed.
        /// </summary>
        [Column("FACTURE_CONTAINER_WARE_QUANTITY_VC")]
        public double? Quantity { get; set; }

        [Column("FACTURE_CONTAINER_WARE_PRICE_IN")]
        public int? UnitPrice { get; set; }

        [Column("FACTURE_CONTAINER_DESCRIPTION_PRICE_IN")]
        public int? DescriptionPrice { get; set; }

        /// <summary>
        /// Limited to 500 characters.
        /// </summary>
        [StringLength(500)]
        [Column("FACTURE_CONTAINER_DESCRIPTION_VC")]
        public string Descriptions { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        [Column("FACTURE_CONTAINER_USE_PRICE2_BL")]
        public bool? UsePrice2 { get; set; }

        /// <summary>
        /// Percentages on the line are doubles, while the matching prices are ints.
        /// </summary>
        public double? ServiceTaxPercent { get; set; }

        public int? ServiceTaxPrice { get; set; }

        public double? DiscountPercent { get; set; }

        public int? DiscountPrice { get; set; }

        public double? TaxPercent { get; set; }

        public int? TaxPrice { get; set; }

        public int? DiscountSourceTypeId { get; set; }

        public int? DefaultDiscountPercent { get; set; }

        public int? DefaultDiscountPrice { get; set; }

        public virtual TempOrder TempOrder { get; set; }

        public virtual ICollection<TempOrderItemDescription> TempOrderItemDescriptions { get; set; }

        public virtual Ware Ware { get; set; }
    }
}
