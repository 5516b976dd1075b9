using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchMenus table: a menu the head office gives a branch.
    /// </summary>
    [Table("ControlCenterBranchMenus")]
    public class ControlCenterBranchMenu : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int MenuId { get; set; }
    }
}
