using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    /// <summary>
    /// A coupon an online order was placed with (the OnlineOrderCoupon table).
    /// </summary>
    public class OnlineOrderCoupon
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }

        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
    }
}
