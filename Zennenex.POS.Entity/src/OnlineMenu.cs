/*
 * Lists a ware for one online interface on one day byte, with optional category, price, discount,
 * packing price and shift.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class OnlineMenu
    {
        public int Id { get; set; }
        public int OnlineInterfaceId { get; set; }
        public int WareId { get; set; }
        public Nullable<int> OnlineCategoryId { get; set; }
        /// <summary>
        /// Price, Discount and PackingPrice are separate nullable ints. No total is computed here,
        /// so callers combine them and handle nulls.
        /// </summary>
        public Nullable<int> Price { get; set; }
        public Nullable<int> Discount { get; set; }
        /// <summary>
        /// A plain byte rather than System.DayOfWeek, so no range such as 0 to 6 is enforced here.
        /// </summary>
        public byte DayOfWeek { get; set; }
        public string Description { get; set; }
        public Nullable<int> PackingPrice { get; set; }
        public Nullable<int> OnlineMenuShiftId { get; set; }
    
        public virtual OnlineCategory OnlineCategory { get; set; }
        public virtual OnlineInterface OnlineInterface { get; set; }
        public virtual OnlineMenuShift OnlineMenuShift { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
