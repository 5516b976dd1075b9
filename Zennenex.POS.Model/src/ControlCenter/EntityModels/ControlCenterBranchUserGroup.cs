using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchUserGroups table: a user group the head office gives a branch.
    /// </summary>
    [Table("ControlCenterBranchUserGroups")]
    public class ControlCenterBranchUserGroup : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int UserGroupId { get; set; }
    }
}
