/*
 * Opening-hours row for an online interface: a day number plus a from and to time, both held as
 * strings.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineTime
    {
        public int Id { get; set; }
        public Nullable<int> OnlineInterfaceId { get; set; }
        /// <summary>
        /// DayOfWeek is a nullable byte, not the System.DayOfWeek enum, so it must be converted
        /// before it can be compared with a DateTime's day.
        /// </summary>
        public Nullable<byte> DayOfWeek { get; set; }
        public string TimeFrom { get; set; }
        public string TimeTo { get; set; }

        public virtual OnlineInterface OnlineInterface { get; set; }
    }
}
