/*
 * Describes a control center server by name and IP address, with active and main-server flags, a
 * description, an optional client id and the jobs assigned to it; the constructor starts that job
 * set empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class ControlCenterServers
    {
        public ControlCenterServers()
        {
            this.ControlCenterJobs = new HashSet<ControlCenterJobs>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public string IPAddress { get; set; }
        public bool IsActive { get; set; }
        public bool IsMainServer { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientId { get; set; }
    
        public virtual ICollection<ControlCenterJobs> ControlCenterJobs { get; set; }
    }
}
