/*
 * Maps one FACTURE_CONTAINER row, a line of a Facture. It records a ware or menu item, a
 * fractional quantity, integer unit and description prices, and per-line service tax, discount and
 * tax as double percents with integer prices. Each line owns a set of FactureContainerDescription
 * children. Clone copies the scalars, shares Ware and Menu, and clones each description into the
 * copy's own set. Facture.Clone calls it for every line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Model.Sales.EntityModels
{
	[Table("FACTURE_CONTAINER")]
	public class FactureContainer : ICloneable
	{
		/// <summary>
		/// Starting with an empty set lets Clone add description copies straight into a new
		/// instance.
		/// </summary>
		public FactureContainer()
		{
			this.FactureContainerDescriptions = new HashSet<FactureContainerDescription>();
		}

		#region properties

		[Key]
		[Column("FACTURE_CONTAINER_ID")]
		public int Id { get; set; }
		[Column("FACTURE_ID")]
		public int? FactureId { get; set; }
		[Column("FACTURE_CONTAINER_ROW")]
		public int? RowNumber { get; set; }
		[Column("WARE_ID")]
		public int? WareId { get; set; }
        [Column("MENU_ID")]
        public int? MenuId { get; set; }
        [Column("FACTURE_CONTAINER_WARE_QUANTITY_VC")]
		public double? Quantity { get; set; }
		[Column("FACTURE_CONTAINER_WARE_PRICE_IN")]
		public int? UnitPrice { get; set; }
		[Column("FACTURE_CONTAINER_DESCRIPTION_PRICE_IN")]
		public int? DescriptionPrice { get; set; }
		[StringLength(500)]
		[Column("FACTURE_CONTAINER_DESCRIPTION_VC")]
		public string Descriptions { get; set; }
		public int? BranchId { get; set; }
		public int? BranchEntityId { get; set; }
		[Column("FACTURE_CONTAINER_USE_PRICE2_BL")]
		public bool? UsePrice2 { get; set; }
		public double? ServiceTaxPercent { get; set; }
		public int? ServiceTaxPrice { get; set; }
		public double? DiscountPercent { get; set; }
		public int? DiscountPrice { get; set; }
		public double? TaxPercent { get; set; }
		public int? TaxPrice { get; set; }
        public int? DiscountSourceTypeId { get; set; }
		public int? DefaultDiscountPercent { get; set; }
		public int? DefaultDiscountPrice { get; set; }
		/// <summary>
		/// Unlike the nullable discount fields, these two are plain ints, so they read 0 on a new
		/// instance until set.
		/// </summary>
		public int DefaultWareCategoryDiscountPercent { get; set; }
		public int DefaultWareCategoryDiscountPrice { get; set; }

		#endregion

		public virtual Facture Facture { get; set; }
		public virtual Ware Ware { get; set; }
		public virtual ICollection<FactureContainerDescription> FactureContainerDescriptions { get; set; }
        public virtual Menu Menu { get; set; }

        /// <summary>
        /// The copy's Facture navigation is left null, so it links to its parent only through the
        /// copied FactureId. Ware and Menu are shared with the source rather than cloned.
        /// </summary>
        public object Clone()
		{
			FactureContainer clone = new FactureContainer();
			clone.Id = this.Id;
			clone.FactureId = this.FactureId;
			clone.RowNumber = this.RowNumber;
			clone.WareId = this.WareId;
            clone.MenuId = this.MenuId;
            clone.Quantity = this.Quantity;
			clone.UnitPrice = this.UnitPrice;
			clone.DescriptionPrice = this.DescriptionPrice;
			clone.Descriptions = this.Descriptions;
			clone.BranchId = this.BranchId;
			clone.BranchEntityId = this.BranchEntityId;
			clone.UsePrice2 = this.UsePrice2;
			clone.ServiceTaxPercent = this.ServiceTaxPercent;
			clone.ServiceTaxPrice = this.ServiceTaxPrice;
			clone.DiscountPercent = this.DiscountPercent;
			clone.DiscountPrice = this.DiscountPrice;
			clone.TaxPercent = this.TaxPercent;
			clone.TaxPrice = this.TaxPrice;
			clone.DiscountSourceTypeId = this.DiscountSourceTypeId;
			clone.DefaultDiscountPercent = this.DefaultDiscountPercent;
			clone.DefaultDiscountPrice = this.DefaultDiscountPrice;
			clone.DefaultWareCategoryDiscountPercent = this.DefaultWareCategoryDiscountPercent;
			clone.DefaultWareCategoryDiscountPrice = this.DefaultWareCategoryDiscountPrice;
			clone.Ware = this.Ware;
            // Each description copy goes into the HashSet the constructor created. Because the
            // copy is memberwise, it keeps FactureContainerId and the FactureContainer reference
            // of the source line.
            foreach (var description in this.FactureContainerDescriptions)
            {
                clone.FactureContainerDescriptions.Add(description.Clone() as FactureContainerDescription);
            }

            clone.Menu = this.Menu;

			return clone;
		}
	}
}
