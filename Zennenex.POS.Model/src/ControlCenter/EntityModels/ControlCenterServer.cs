using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterServers table: a control-center server this branch sends its changes to.
    /// </summary>
    [Table("ControlCenterServers")]
    public class ControlCenterServer : IBaseEntity
    {
        public ControlCenterServer()
        {
            // Starts as an empty set, so jobs can be added without a null check.
            ControlCenterJobs = new HashSet<ControlCenterJob>();
        }

        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A free string with no format check here.
        /// </summary>
        public string IPAddress { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Nothing here limits IsMainServer to a single row.
        /// </summary>
        public bool IsMainServer { get; set; }
        public string Description { get; set; }
        public int? ClientId { get; set; }
        public virtual ICollection<ControlCenterJob> ControlCenterJobs { get; set; }
    }
}
