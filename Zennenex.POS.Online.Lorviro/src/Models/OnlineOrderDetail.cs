/*
 * One line of an online order: a ware with quantity, unit price, tax percent, discount and tax
 * amounts, and the descriptions chosen for it.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineOrderDetail
    {
        public OnlineOrderDetail()
        {
            this.OnlineOrderDetailDescriptions = new HashSet<OnlineOrderDetailDescription>();
        }

        public int Id { get; set; }
        public Nullable<int> OrderId { get; set; }
        public Nullable<int> WareId { get; set; }
        public Nullable<int> Quantity { get; set; }
        /// <summary>
        /// All fields except Id are nullable, and the amounts are ints, so any total built from
        /// them has to treat null as a missing value.
        /// </summary>
        public Nullable<int> Price { get; set; }
        public string Description { get; set; }
        public Nullable<int> TaxPercent { get; set; }
        public Nullable<int> DiscountPrice { get; set; }
        public Nullable<int> TaxPrice { get; set; }

        public virtual OnlineOrder OnlineOrder { get; set; }
        public virtual WARE WARE { get; set; }
        public virtual ICollection<OnlineOrderDetailDescription> OnlineOrderDetailDescriptions { get; set; }
    }
}
