/*
 * Describes a ware: its price, category, barcode, stock tracking, tax settings, default discounts,
 * status, label printing and display index. Every field except Id is nullable or a reference type,
 * so a record may leave any of them unset.
 */
using System;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareDto
    {
        public int Id { get; set; }
        public int? GiveFoodPlaceId { get; set; }
        public string Name { get; set; }
        public int? Price { get; set; }
        public bool? IsActive { get; set; }
        public string Descriptions { get; set; }
        public string KeyboardKey { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? Size { get; set; }
        public bool? ShowInSMenu { get; set; }
        public int? WareCategoryId { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// AvailableQuantity is a double, so stock can be fractional.
        /// </summary>
        public double? AvailableQuantity { get; set; }
        public bool? UseWareTransactions { get; set; }
        public bool? IsSpecialOffer { get; set; }
        public string Ingredients { get; set; }
        public string NutritionFacts { get; set; }

      //#Feature2: FactureTaxSystem
        public bool? UseFactureTax { get; set; }
        public bool? UseFactureServiceTax { get; set; }
        /// <summary>
        /// The tax rate and the three service tax levels are separate, optional whole-number
        /// percentages.
        /// </summary>
        public int? TaxPercent { get; set; }
        public int? Service0TaxPercent { get; set; }
        public int? Service1TaxPercent { get; set; }
        public int? Service2TaxPercent { get; set; }
      //#FeatureEnd2

        public int? DefaultDiscount { get; set; }
        public int? DefaultWareCategoryDiscountPercent { get; set; }
        public byte? WareStatus { get; set; }
      //#Feature5 : FoodPrintSystem
        public bool? PrintLabel { get; set; }
      //#FeatureEnd5
        public int? WareIndex { get; set; }
    }
}
