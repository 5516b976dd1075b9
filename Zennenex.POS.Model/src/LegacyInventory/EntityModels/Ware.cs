/*
 * Maps the WARE table to an entity holding a ware's scalar settings and its navigations to cost,
 * menu, description, formula, image, reservation, receipt and transaction rows and to its
 * category. The constructor creates empty sets for six of those collections; WareReceiptContainers
 * and WareTransactions stay null on a new instance until they are assigned or loaded. Equality is
 * by Id alone. Clone builds a new Ware from the scalar fields plus copies of the cost, menu and
 * description rows, each made by that row type's own Clone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.Sales.EntityModels;
namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE")]
    public class Ware : IEquatable<Ware>, ICloneable
    {
        /// <summary>
        /// Clone adds into three of these sets on the new copy, so they must exist before any row
        /// is copied.
        /// </summary>
        public Ware()
        {
            CostFactureContainerWares = new HashSet<CostFactureContainerWare>();
            MenuContainers = new HashSet<MenuContainer>();
            WareDescriptions = new HashSet<WareDescription>();
            WareFormulas = new HashSet<WareFormula>();
            WareImages = new HashSet<WareImage>();
            ReservationContainers = new HashSet<ReservationContainer>();
        }

        /// <summary>
        /// Id is the primary key; Equals compares it and Clone copies it, so a clone always equals
        /// its source.
        /// </summary>
        [Key]
        [Column("WARE_ID")] public int Id { get; set; }

        [Column("GIVE_FOOD_PLACE_ID")]
        public int? GiveFoodPlaceId { get; set; }

        /// <summary>
        /// StringLength caps Name at 30 characters in the mapped schema; KeyboardKey and Barcode
        /// below are capped at 25.
        /// </summary>
        [Column("WARE_NAME_VC")]
        [StringLength(30)]
        public string Name { get; set; }

        /// <summary>
        /// Price is a nullable int, unlike the double quantities, so it holds whole units only.
        /// </summary>
        [Column("WARE_PRICE_IN")]
        public int? Price { get; set; }

        [Column("WARE_ACTIVE_BL")]
        public bool? IsActive { get; set; }

        [Column("WARE_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("WARE_KEYBOARD_VC")]
        [StringLength(25)]
        public string KeyboardKey { get; set; }

        [Column("WARE_TIMEDATE_DT")]
        public DateTime? CreateDate { get; set; }

        [Column("WARE_SIZE_IN")]
        public int? Size { get; set; }

        [Column("WARE_SHOW_IN_SMENU_BL")]
        public bool? ShowInSMenu { get; set; }

        [Column("WARE_CATEGORY_ID")]
        public int? WareCategoryId { get; set; }

        [Column("WARE_BARCODE_VC")]
        [StringLength(25)]
        public string Barcode { get; set; }

        /// <summary>
        /// AvailableQuantity is a nullable double, so fractional stock such as 2.5 can be stored.
        /// </summary>
        [Column("WARE_AVAILABLE_QUANTITY_FL")]
        public double? AvailableQuantity { get; set; }

        [Column("WARE_USE_WARE_TRANSACTION_BL")]
        public bool? UseWareTransactions { get; set; }

        [Column("WARE_IS_SPECIAL_OFFER_BL")]
        public bool? IsSpecialOffer { get; set; }

        [Column("WARE_INGREDIENTS_VC")]
        [StringLength(1000)]
        public string Ingredients { get; set; }

        [Column("WARE_NUTRITION_FACTS_VC")]
        [StringLength(1000)]
        public string NutritionFacts { get; set; }

        [Column("WARE_PRINT_LABEL_BL")]
        public bool? PrintLabel { get; set; }

        [Column("DefaultWareCategoryDiscountPercent")]
        public int? DefaultWareCategoryDiscountPercent { get; set; }

        [Column("WareStatus")]
        public byte? WareStatus { get; set; }

        /// <summary>
        /// The properties from here down to ItemId carry no Column attribute, so they map to
        /// columns of their own names under the usual convention.
        /// </summary>
        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public bool? IsDefinedOnServer { get; set; }

        public bool? UseFactureTax { get; set; }

        public bool? UseFactureServiceTax { get; set; }

        /// <summary>
        /// The tax and service tax percents are nullable ints, so a fraction such as 9.5 percent
        /// cannot be held.
        /// </summary>
        public int? TaxPercent { get; set; }

        public int? Service0TaxPercent { get; set; }

        public int? Service1TaxPercent { get; set; }

        public int? Service2TaxPercent { get; set; }

        public int? DefaultDiscount { get; set; }

        public string ExternalAccountingId { get; set; }
        public int? WareIndex { get; set; }
        public int? ItemId { get; set; }

        /// <summary>
        /// True exactly when ItemId has a value: ItemId 12 gives true, a null ItemId gives false;
        /// it has no setter and is worked out on each read.
        /// </summary>
        public bool IsReadyToSale => ItemId.HasValue;
        public virtual ICollection<CostFactureContainerWare> CostFactureContainerWares { get; set; }

        public virtual ICollection<MenuContainer> MenuContainers { get; set; }

        public virtual ICollection<WareDescription> WareDescriptions { get; set; }

        public virtual ICollection<WareFormula> WareFormulas { get; set; }

        /// <summary>
        /// WareCategoryName reads this navigation, so its result depends on whether the category
        /// was loaded.
        /// </summary>
        public virtual WareCategory WareCategory { get; set; }

        public virtual ICollection<WareReceiptContainer> WareReceiptContainers { get; set; }

        public virtual ICollection<ReservationContainer> ReservationContainers { get; set; }

        public virtual ICollection<WareTransaction> WareTransactions { get; set; }

        public virtual ICollection<WareImage> WareImages { get; set; }
        /// <summary>
        /// Returns "--" when WareCategory is null, otherwise the category's Name, which may itself
        /// be null.
        /// </summary>
        public string WareCategoryName
        {
            get
            {
                if (WareCategory == null)
                    return "--";
                return WareCategory.Name;
            }
        }

        /// <summary>
        /// Only Id is compared: two wares with Id 5 are equal even if every other field differs,
        /// and two new wares both still at Id 0 also compare equal.
        /// </summary>
        public bool Equals(Ware other)
        {
            return Id == other.Id;
        }

        /// <summary>
        /// Copies the scalar fields and deep-copies cost, menu and description rows.
        /// The category, formulas, images, reservations, receipts and
        /// transactions are not copied.
        /// </summary>
        public object Clone()
        {
            // The new Ware's constructor supplies the empty sets that the copied rows are added
            // into below.
            var ware = new Ware();
            ware.Id = Id;
            ware.GiveFoodPlaceId = GiveFoodPlaceId;
            ware.Name = Name;
            ware.Price = Price;
            ware.IsActive = IsActive;
            ware.Descriptions = Descriptions;
            ware.KeyboardKey = KeyboardKey;
            ware.CreateDate = CreateDate;
            ware.Size = Size;
            ware.ShowInSMenu = ShowInSMenu;
            ware.WareCategoryId = WareCategoryId;
            ware.Barcode = Barcode;
            ware.AvailableQuantity = AvailableQuantity;
            ware.UseWareTransactions = UseWareTransactions;
            ware.IsSpecialOffer = IsSpecialOffer;
            ware.Ingredients = Ingredients;
            ware.NutritionFacts = NutritionFacts;
            ware.PrintLabel = PrintLabel;
            ware.DefaultWareCategoryDiscountPercent = DefaultWareCategoryDiscountPercent;
            ware.WareStatus = WareStatus;
            ware.BranchId = BranchId;
            ware.BranchEntityId = BranchEntityId;
            ware.IsDefinedOnServer = IsDefinedOnServer;
            ware.UseFactureTax = UseFactureTax;
            ware.UseFactureServiceTax = UseFactureServiceTax;
            ware.TaxPercent = TaxPercent;
            ware.Service0TaxPercent = Service0TaxPercent;
            ware.Service1TaxPercent = Service1TaxPercent;
            ware.Service2TaxPercent = Service2TaxPercent;
            ware.DefaultDiscount = DefaultDiscount;
            ware.ExternalAccountingId = ExternalAccountingId;
            ware.WareIndex = WareIndex;
            // ItemId is copied, so the clone's IsReadyToSale matches the source's.
            ware.ItemId = ItemId;
            // Each row is copied by its own Clone; the as cast yields null when that Clone returns
            // another type, and the null is still added to the set.
            foreach (var row in CostFactureContainerWares)
                ware.CostFactureContainerWares.Add(row.Clone() as CostFactureContainerWare);
            foreach(var row in MenuContainers)
                ware.MenuContainers.Add(row.Clone() as MenuContainer);
            foreach (var row in WareDescriptions)
                ware.WareDescriptions.Add(row.Clone() as WareDescription);
            // WareCategory is not set on the copy, so the copy's WareCategoryName reads "--" even
            // when the source had its category loaded.
            return ware;
        }

    }
}
