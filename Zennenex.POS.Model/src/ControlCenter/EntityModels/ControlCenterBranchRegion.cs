using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchRegions table: a delivery region of a branch with the branch's own prices.
    /// </summary>
    [Table("ControlCenterBranchRegions")]
    public class ControlCenterBranchRegion : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int RegionId { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DriverSharePrice { get; set; }
    }
}
