using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchUsers table: a user the head office gives a branch.
    /// </summary>
    [Table("ControlCenterBranchUsers")]
    public class ControlCenterBranchUser : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int UserId { get; set; }
    }
}
