/*
 * Holds one line of a purchase return: the item, an optional inventory, two quantities, a unit
 * price, a discount, a description and branch ids.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class RETURN_PURCHASE_FACTURE_CONTAINER
    {
        public int RETURN_PURCHASE_FACTURE_CONTAINER_ID { get; set; }
        public int RETURN_PURCHASE_FACTURE_ID { get; set; }
        /// <summary>
        /// A plain int; nothing here makes it unique or sequential within a return.
        /// </summary>
        public int ROW_NUMBER_IN { get; set; }
        public int ITEM_ID { get; set; }
        public Nullable<int> INVENTORY_ID { get; set; }
        public int ITEM_PRIMARY_QUANTITY_IN { get; set; }
        /// <summary>
        /// The secondary quantity is a double while the primary quantity is an int, so only the
        /// secondary quantity can hold fractions such as 2.5.
        /// </summary>
        public double ITEM_SECONDARY_QUANTITY_FL { get; set; }
        public int ITEM_PRIMARY_UNIT_PRICE_IN { get; set; }
        public int ITEM_DISCOUNT_IN { get; set; }
        public string ITEM_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }

        public virtual Branches Branches { get; set; }
        public virtual INVENTORY INVENTORY { get; set; }
        public virtual ITEM ITEM { get; set; }
        public virtual RETURN_PURCHASE_FACTURE RETURN_PURCHASE_FACTURE { get; set; }
    }
}
