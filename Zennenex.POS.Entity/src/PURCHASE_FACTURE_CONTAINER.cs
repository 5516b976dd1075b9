/*
 * One line of a purchase invoice: the item and inventory, row number, quantities in two units,
 * unit price, discount, tax and branch ids.
 */
namespace Zennenex.POS.Entity;

public class PURCHASE_FACTURE_CONTAINER
{
    public int PURCHASE_FACTURE_CONTAINER_ID { get; set; }

    public int PURCHASE_FACTURE_ID { get; set; }

    public int ROW_NUMBER_IN { get; set; }

    public int ITEM_ID { get; set; }

    public int INVENTORY_ID { get; set; }

    /// <summary>
    /// The primary quantity is a whole number while the secondary one is a double, so fractional
    /// amounts fit only in the secondary unit.
    /// </summary>
    public int ITEM_PRIMARY_QUANTITY_IN { get; set; }

    public double ITEM_SECONDARY_QUANTITY_FL { get; set; }

    public int ITEM_PRIMARY_UNIT_PRICE_IN { get; set; }

    public int ITEM_DISCOUNT_IN { get; set; }

    public string ITEM_DESCRIPTION_VC { get; set; }

    public int? BranchId { get; set; }

    public int? BranchEntityId { get; set; }

    public int? ITEM_Tax_IN { get; set; }

    public virtual Branches Branches { get; set; }

    public virtual INVENTORY INVENTORY { get; set; }

    public virtual ITEM ITEM { get; set; }

    public virtual PURCHASE_FACTURE PURCHASE_FACTURE { get; set; }
}
