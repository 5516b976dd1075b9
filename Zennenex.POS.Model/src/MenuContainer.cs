/*
 * Places one ware on one menu with a required Price and an optional Price2; both ids are required
 * non-nullable ints.
 */
using System;

namespace Zennenex.POS.Model
{
    public class MenuContainer
    {
        public int Id { get; set; }
        public int MenuId { get; set; }
        public int WareId { get; set; }
        public int Price { get; set; }
        public int? Price2 { get; set; }
        public DateTime? LastModifiedDate { get; set; }

        public virtual Menu Menu { get; set; }
        public virtual Ware Ware { get; set; }
    }
}
