/*
 * Join row that attaches one chosen description to an order line, so a line gets several
 * descriptions through several rows.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineOrderDetailDescription
    {
        public int Id { get; set; }
        public Nullable<int> OrderDetailId { get; set; }
        public Nullable<int> DescriptionId { get; set; }

        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual OnlineOrderDetail OnlineOrderDetail { get; set; }
    }
}
