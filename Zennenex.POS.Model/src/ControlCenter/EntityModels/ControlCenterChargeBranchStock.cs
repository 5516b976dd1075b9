using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ControlCenter.Enums;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterChargeBranchStocks table: a shipment of items from the head office that charges a branch's stock.
    /// </summary>
    [Table("ControlCenterChargeBranchStocks")]
    public class ControlCenterChargeBranchStock : IBaseEntity
    {
        public ControlCenterChargeBranchStock()
        {
            ControlCenterChargeBranchStockItems = new HashSet<ControlCenterChargeBranchStockItem>();
        }

        [Key]
        public int Id { get; set; }
        public DateTime CreatedOn { get; set; }
        public ChargeBranchStockStatus Status { get; set; }
        public int? ServerEntityId { get; set; }
        public virtual ICollection<ControlCenterChargeBranchStockItem> ControlCenterChargeBranchStockItems { get; set; }
    }
}
