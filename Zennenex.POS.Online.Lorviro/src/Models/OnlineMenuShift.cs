/*
 * Named menu shift with one nullable flag for each weekday and an optional time window, linked to
 * the online menus that use it.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineMenuShift
    {
        public OnlineMenuShift()
        {
            // Starting with an empty set lets code add menus to a new shift without a null check.
            this.OnlineMenus = new HashSet<OnlineMenu>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public Nullable<bool> Mon { get; set; }
        public Nullable<bool> Tue { get; set; }
        public Nullable<bool> Wed { get; set; }
        public Nullable<bool> Thu { get; set; }
        public Nullable<bool> Fri { get; set; }
        public Nullable<bool> Sat { get; set; }
        public Nullable<bool> Sun { get; set; }
        /// <summary>
        /// FromTime and ToTime are plain strings, so they must be parsed before they can be
        /// compared as times.
        /// </summary>
        public Nullable<bool> HasTimeLim { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }

        public virtual ICollection<OnlineMenu> OnlineMenus { get; set; }
    }
}
