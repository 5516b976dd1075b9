using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterJobs table: one message to send to one server, with its tries.
    /// </summary>
    [Table("ControlCenterJobs")]
    public class ControlCenterJob : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        [Column("ControlCenterServerId")]
        public int ServerId { get; set; }
        [Column("ControlCenterMessageId")]
        public int MessageId { get; set; }
        public int? TryCount { get; set; }
        public DateTime? LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
        public virtual ControlCenterMessage ControlCenterMessage { get; set; }
        public virtual ControlCenterServer ControlCenterServer { get; set; }
    }
}
