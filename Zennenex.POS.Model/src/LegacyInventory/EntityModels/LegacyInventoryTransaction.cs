/*
 * Records an item's quantity and unit price, both as doubles, in one inventory on a given date; it
 * declares no key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class LegacyInventoryTransaction
    {
        public int InventoryId { get; set; }
        public int ItemId { get; set; }

        public DateTime Date { get; set; }
        public double Quantity { get; set; }
        public double UnitPrice { get; set; }
    }
}
