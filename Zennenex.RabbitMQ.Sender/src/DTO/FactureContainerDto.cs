/*
 * Holds one line of a facture: the ware or menu item, quantity, prices, tax, service tax and
 * discount amounts, plus the description entries attached to that line. Nullable fields stay null
 * when not supplied. The constructor gives FactureContainerDescriptions an empty list, so it is
 * non-null unless a caller replaces it.
 */
using System.Collections.Generic;

namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class FactureContainerDto
    {
        public FactureContainerDto()
        {
            FactureContainerDescriptions = new List<FactureContainerDescriptionDto>();
        }
        public int Id { get; set; }
        public int? FactureId { get; set; }
        public int? RowNumber { get; set; }
        public int? WareId { get; set; }
        public int? MenuId { get; set; }
        /// <summary>
        /// Quantity and the service tax, discount and tax percents are double, while every price
        /// field is int.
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
        public List<FactureContainerDescriptionDto> FactureContainerDescriptions { get; set; }
    }
}
