using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchItems table: an inventory item the head office gives a branch.
    /// </summary>
    [Table("ControlCenterBranchItems")]
    public class ControlCenterBranchItem : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ItemId { get; set; }
    }
}
