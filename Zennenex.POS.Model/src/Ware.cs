/*
 * Ware carries a price, category, barcode, stock quantity and display data. Facture rows, menu
 * entries, temporary facture rows and description links refer to it, and each kind is kept in a
 * collection that the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class Ware
    {
        public Ware()
        {
            FactureContainers = new HashSet<FactureContainer>();
            MenuContainers = new HashSet<MenuContainer>();
            WareDescriptions = new HashSet<WareDescription>();
            TempFactureContainers = new HashSet<TempFactureContainer>();
        }

        public int Id { get; set; }
        public int? GiveFoodPlaceId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Price and Price2 are both nullable here, unlike the required MenuContainer.Price, so a
        /// ware can have no price of its own.
        /// </summary>
        public int? Price { get; set; }
        public bool? IsActive { get; set; }
        public string Descriptions { get; set; }
        public string KeyboardShortcut { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? Size { get; set; }
        public int? WareCategoryId { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// AvailableQuantity is a double, and UseWareTransaction is nullable; this class does not
        /// reduce the quantity when a ware is added to a facture.
        /// </summary>
        public double? AvailableQuantity { get; set; }
        public bool? UseWareTransaction { get; set; }
        public DateTime? LastModifiedDate { get; set; }
        public int? Price2 { get; set; }
        public bool? IsSpecialOffer { get; set; }
        public string Ingredients { get; set; }
        public string NutritionFacts { get; set; }
        /// <summary>
        /// WARE_SHOW_IN_SMENU_BL is a plain bool, unlike the other flags, so it always has a value
        /// and defaults to false.
        /// </summary>
        public bool WARE_SHOW_IN_SMENU_BL { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<FactureContainer> FactureContainers { get; set; }
        public virtual ICollection<MenuContainer> MenuContainers { get; set; }
        public virtual ICollection<WareDescription> WareDescriptions { get; set; }
        public virtual WareCategory WareCategory { get; set; }
        public virtual ICollection<TempFactureContainer> TempFactureContainers { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
