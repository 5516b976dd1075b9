/*
 * Plain entity for one ware offered on an online interface, with its price, discount, packing
 * price, category, optional shift and a day of week.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineMenu
    {
        public int Id { get; set; }
        public int OnlineInterfaceId { get; set; }
        public int WareId { get; set; }
        public Nullable<int> OnlineCategoryId { get; set; }
        public Nullable<int> Price { get; set; }
        public Nullable<int> Discount { get; set; }
        /// <summary>
        /// DayOfWeek is a byte here, not System.DayOfWeek, so which number means which day is set
        /// by the code that fills it.
        /// </summary>
        public byte DayOfWeek { get; set; }
        public string Description { get; set; }
        public Nullable<int> PackingPrice { get; set; }
        public Nullable<int> OnlineMenuShiftId { get; set; }
        /// <summary>
        /// 0 active, 1 deactivated for now, 2 deactivated for good (the menu push reads it).
        /// </summary>
        public byte Status { get; set; }
    
        public virtual OnlineCategory OnlineCategory { get; set; }
        public virtual OnlineInterface OnlineInterface { get; set; }
        public virtual WARE WARE { get; set; }
        public virtual OnlineMenuShift OnlineMenuShift { get; set; }
    }
}
