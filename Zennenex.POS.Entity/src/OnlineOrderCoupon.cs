/*
 * A coupon with a title, description and integer type. The constructor starts its OnlineOrder
 * collection empty, so orders using the coupon can be added at once.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class OnlineOrderCoupon
{
    public OnlineOrderCoupon()
    {
        OnlineOrder = new HashSet<OnlineOrder>();
    }

    public int Id { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public int Type { get; set; }

    public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
}
