/*
 * Describes a connected device by a Guid identifier, device id, alias, name, MAC and IP addresses,
 * description and category, with a blocked flag, a lock device id and the sessions it holds.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class ConnectedDevice
    {
        public ConnectedDevice()
        {
            this.Session = new HashSet<Session>();
        }

        public int Id { get; set; }
        public System.Guid Identifier { get; set; }
        public string DeviceId { get; set; }
        public string Alias { get; set; }
        public string DeviceName { get; set; }
        public string MacAddress { get; set; }
        public string IpAddress { get; set; }
        public string Description { get; set; }
        public bool Blocked { get; set; }
        public int LockDeviceId { get; set; }
        /// <summary>
        /// DeviceCategory is a Byte, so it holds only values from 0 to 255.
        /// </summary>
        public Byte DeviceCategory { get; set; }

        public virtual ICollection<Session> Session { get; set; }
    }
}
