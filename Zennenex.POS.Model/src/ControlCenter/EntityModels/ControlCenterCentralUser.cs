using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterCentralUsers table: joins a central user to the branch's own user id.
    /// </summary>
    [Table("ControlCenterCentralUsers")]
    public class ControlCenterCentralUser : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int CentralUserId { get; set; }
        public int BranchUserId { get; set; }
    }
}
