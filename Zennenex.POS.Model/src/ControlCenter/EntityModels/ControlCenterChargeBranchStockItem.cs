using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterChargeBranchStockItems table: one item line of a stock shipment.
    /// </summary>
    [Table("ControlCenterChargeBranchStockItems")]
    public class ControlCenterChargeBranchStockItem : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Foreign key to the owning shipment. The ControlCenterChargeBranchStock navigation points
        /// to the same row.
        /// </summary>
        public int ControlCenterChargeBranchStockId { get; set; }
        public int ItemId { get; set; }
        public double Price { get; set; }
        public double Quantity { get; set; }
        /// <summary>
        /// This is the legacy-inventory Item entity, while the DTO carries an ItemDto in its place.
        /// </summary>
        public virtual Item Item { get; set; }
        public virtual ControlCenterChargeBranchStock ControlCenterChargeBranchStock { get; set; }
    }
}
