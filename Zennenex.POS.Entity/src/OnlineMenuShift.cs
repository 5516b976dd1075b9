/*
 * Defines a named shift with one flag per weekday and an optional time window held as strings, and
 * gathers the online menu rows using it.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public class OnlineMenuShift
    {
        public OnlineMenuShift()
        {
            this.OnlineMenu = new HashSet<OnlineMenu>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Mon { get; set; }
        public bool Tue { get; set; }
        public bool Wed { get; set; }
        public bool Thu { get; set; }
        public bool Fri { get; set; }
        public bool Sat { get; set; }
        public bool Sun { get; set; }
        /// <summary>
        /// HasTimeLim is separate from FromTime and ToTime, and those strings are neither parsed
        /// nor checked here. A window such as "23:00" to "02:00" is stored as given, and callers
        /// must read it.
        /// </summary>
        public bool HasTimeLim { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
    
        public virtual ICollection<OnlineMenu> OnlineMenu { get; set; }
    }
}
