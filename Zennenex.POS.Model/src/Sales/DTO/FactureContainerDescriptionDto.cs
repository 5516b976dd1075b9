using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// One extra added to an invoice row.
    /// </summary>
    public class FactureContainerDescriptionDto
    {
        public int Id { get; set; }
        public int FactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int? UnitPrice { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
    }
}
