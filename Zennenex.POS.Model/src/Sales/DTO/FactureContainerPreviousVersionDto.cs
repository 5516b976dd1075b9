using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// One row of a saved earlier invoice version.
    /// </summary>
    public class FactureContainerPreviousVersionDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Both ids are required, while FactureId and the remaining fields may be null.
        /// </summary>
        public int FacturePreviousVersionId { get; set; }
        public int FactureContainerId { get; set; }
        public int? FactureId { get; set; }
        public int? RowNumber { get; set; }
        public int? WareId { get; set; }
        public int? MenuId { get; set; }
        public double? Quantity { get; set; }
        public int? UnitPrice { get; set; }
        public int? DescriptionPrice { get; set; }
        public string Descriptions { get; set; }
    }
}
