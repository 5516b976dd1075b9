/*
 * One line of an online order: the ware, quantity, unit price, tax percent and discount, with
 * references to its OnlineOrder and WARE.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class OnlineOrderDetail
{
    /// <summary>
    /// Starts OnlineOrderDetailDescription empty, so picked description entries can be added beside
    /// the free-text Description without a null check.
    /// </summary>
    public OnlineOrderDetail()
    {
        OnlineOrderDetailDescription = new HashSet<OnlineOrderDetailDescription>();
    }

    public int Id { get; set; }

    public int? OrderId { get; set; }

    public int? WareId { get; set; }

    public int? Quantity { get; set; }

    public int? Price { get; set; }

    public string Description { get; set; }

    public int? TaxPercent { get; set; }

    public int? DiscountPrice { get; set; }

    public virtual OnlineOrder OnlineOrder { get; set; }

    public virtual ICollection<OnlineOrderDetailDescription> OnlineOrderDetailDescription { get; set; }

    public virtual WARE WARE { get; set; }
}
