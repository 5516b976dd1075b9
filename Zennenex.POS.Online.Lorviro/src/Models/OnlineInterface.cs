/*
 * Plain entity for one online ordering interface, holding its key, website address, login fields,
 * and flags for auto pilot and printing. It also lists the menus, orders, times and reject causes
 * tied to it. The constructor starts all four collections empty, so related rows can be added at
 * once.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineInterface
    {
        public OnlineInterface()
        {
            this.OnlineMenus = new HashSet<OnlineMenu>();
            this.OnlineOrders = new HashSet<OnlineOrder>();
            this.OnlineTimes = new HashSet<OnlineTime>();
            this.OnlineCauseOfRejects = new HashSet<OnlineCauseOfReject>();
        }

        public int OnlineInterfaceId { get; set; }
        /// <summary>
        /// OnlineStatus is a non-nullable byte, so it always has a value, 0 on a new instance; the
        /// class gives no meaning to its values.
        /// </summary>
        public byte OnlineStatus { get; set; }
        public string InterfaceKey { get; set; }
        public string WebsiteAddress { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> AutoPilot { get; set; }
        public Nullable<bool> ForceAutoPilot { get; set; }
        public Nullable<bool> PrintForCustomer { get; set; }
        public Nullable<bool> PrintForKitchen { get; set; }
        public Nullable<byte> InterfaceType { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    
        public virtual ICollection<OnlineMenu> OnlineMenus { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
        public virtual ICollection<OnlineTime> OnlineTimes { get; set; }
        public virtual ICollection<OnlineCauseOfReject> OnlineCauseOfRejects { get; set; }
    }
}
