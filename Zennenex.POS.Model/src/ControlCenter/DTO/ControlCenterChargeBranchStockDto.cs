using System;
using System.Collections.Generic;
using Zennenex.POS.Model.ControlCenter.Enums;

namespace Zennenex.POS.Model.ControlCenter.DTO
{
    /// <summary>
    /// A stock shipment from the head office as it travels to the branch.
    /// </summary>
    public class ControlCenterChargeBranchStockDto
    {
        public int Id { get; set; }
        public DateTime CreatedOn { get; set; }
        public ChargeBranchStockStatus Status { get; set; }
        public int? ServerEntityId { get; set; }
        public List<ControlCenterChargeBranchStockItemDto> ControlCenterChargeBranchStockItems { get; set; }
    }
}
