using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterMessages table: a changed record (type and id) waiting to be sent to the servers.
    /// </summary>
    [Table("ControlCenterMessages")]
    public class ControlCenterMessage : IBaseEntity
    {
        public ControlCenterMessage()
        {
            // Starts as an empty set, so jobs can be added at once.
            ControlCenterJobs = new HashSet<ControlCenterJob>();
        }

        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a message can belong to no branch.
        /// </summary>
        public int? BranchId { get; set; }
        public int MessageTypeId { get; set; }
        public int ForeignId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// The name differs from MessageSummary.IsSentSuccessful, so mapping by name alone will not
        /// pair them.
        /// </summary>
        public bool IsSentSuccessfull { get; set; }
        public int TryCount { get; set; }
        public DateTime? LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
        public virtual ControlCenterMessageType ControlCenterMessageType { get; set; }
        public virtual ICollection<ControlCenterJob> ControlCenterJobs { get; set; }
    }
}
