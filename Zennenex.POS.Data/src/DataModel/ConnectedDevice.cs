/*
 * Registers a device by MAC address, IP address, name, alias and Guid identifier, with a blocked
 * flag and a set of the sessions opened from it.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class ConnectedDevice
    {
        public ConnectedDevice()
        {
            this.Session = new HashSet<Session>();
        }
    
        public int Id { get; set; }
        public string MacAddress { get; set; }
        public string IpAddress { get; set; }
        public string DeviceName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// This is a plain bool that is false until set, so a newly constructed device starts
        /// unblocked.
        /// </summary>
        public bool Blocked { get; set; }
        public System.Guid IdentIFier { get; set; }
        public int LockDeviceId { get; set; }
        public string AliAS { get; set; }
        /// <summary>
        /// This is a byte, so categories range from 0 to 255, or are null when unset.
        /// </summary>
        public Nullable<byte> DeviceCateGOry { get; set; }
        public string DeviceId { get; set; }
    
        public virtual ICollection<Session> Session { get; set; }
    }
}
