/*
 * Holds one session of a user on a ConnectedDevice: login, logout, expiry and kill times, the
 * device username, a Guid token and the app name. The constructor starts the Log collection empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class Session
    {
        public Session()
        {
            this.Log = new HashSet<Log>();
        }

        public int Id { get; set; }
        public int UserId { get; set; }
        public int DeviceId { get; set; }
        public System.DateTime LoginTime { get; set; }
        public Nullable<System.DateTime> LogoutTime { get; set; }
        public Nullable<System.DateTime> ExpiryTime { get; set; }
        public Nullable<System.DateTime> KillTime { get; set; }
        public string UsernameOnDevice { get; set; }
        /// <summary>
        /// Guid is a value type, so an unset Token is Guid.Empty, not null.
        /// </summary>
        public System.Guid Token { get; set; }
        public string AppNameAndVersion { get; set; }

        public virtual USERS USERS { get; set; }
        public virtual ConnectedDevice ConnectedDevice { get; set; }
        public virtual ICollection<Log> Log { get; set; }
    }
}
