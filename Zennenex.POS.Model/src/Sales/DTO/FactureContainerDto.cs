using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// One invoice row with its extras.
    /// </summary>
    public class FactureContainerDto
    {
        public FactureContainerDto()
        {
            // Starts empty so a new row can be enumerated or given extras without a null check.
            FactureContainerDescriptions = new List<FactureContainerDescriptionDto>();
        }
        public int Id { get; set; }
        public int? FactureId { get; set; }
        public int? RowNumber { get; set; }
        public int? WareId { get; set; }
        public int? MenuId { get; set; }
        /// <summary>
        /// Quantity is a double while prices are ints, so a price times quantity may carry a
        /// fraction.
        /// </summary>
        public double? Quantity { get; set; }
        public int? UnitPrice { get; set; }
        public int? DescriptionPrice { get; set; }
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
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
        /// Unlike the other discount fields these two are not nullable and default to 0.
        /// </summary>
        public int DefaultWareCategoryDiscountPercent { get; set; }
        public int DefaultWareCategoryDiscountPrice { get; set; }
        public List<FactureContainerDescriptionDto> FactureContainerDescriptions { get; set; }
    }
}
