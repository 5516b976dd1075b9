using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchExcludedWares table: a ware of a given menu that a branch does not get.
    /// </summary>
    [Table("ControlCenterBranchExcludedWares")]
    public class ControlCenterBranchExcludedWare : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int MenuId { get; set; }
        public int WareId { get; set; }
    }
}
