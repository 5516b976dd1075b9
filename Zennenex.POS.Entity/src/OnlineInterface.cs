/*
 * Holds the settings of one online interface: a status byte, key, name, activity, auto pilot and
 * printing flags, username and password strings, an optional type, a customer-facing name and an
 * optional bank ID. It gathers the reject causes, menu rows, orders and time entries that refer to
 * it, and the constructor starts all four sets empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class OnlineInterface
    {
        public OnlineInterface()
        {
            this.OnlineCauseOfReject = new HashSet<OnlineCauseOfReject>();
            this.OnlineMenu = new HashSet<OnlineMenu>();
            this.OnlineOrder = new HashSet<OnlineOrder>();
            this.OnlineTime = new HashSet<OnlineTime>();
        }
    
        public int OnlineInterfaceId { get; set; }
        /// <summary>
        /// A non-nullable byte, so a new object starts with status 0 until it is set.
        /// </summary>
        public byte OnlineStatus { get; set; }
        public string InterfaceKey { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// AutoPilot and ForceAutoPilot are independent nullable flags. This class sets no rule
        /// between them, so any of the nine null/true/false pairs can be stored.
        /// </summary>
        public Nullable<bool> AutoPilot { get; set; }
        public Nullable<bool> ForceAutoPilot { get; set; }
        /// <summary>
        /// The two print flags are also nullable; readers must decide how to treat null.
        /// </summary>
        public Nullable<bool> PrintForCustomer { get; set; }
        public Nullable<bool> PrintForKitchen { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public Nullable<byte> InterfaceType { get; set; }
        public string CustomerFriendlyName { get; set; }
        public Nullable<int> BankId { get; set; }
    
        public virtual ICollection<OnlineCauseOfReject> OnlineCauseOfReject { get; set; }
        public virtual ICollection<OnlineMenu> OnlineMenu { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
        public virtual ICollection<OnlineTime> OnlineTime { get; set; }
    }
}
