/*
 * Holds the date, description text and user id for an inventory operation's accounting.
 */
using System;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class InventoryOperationAccountingInfo
    {
        public DateTime Date { get; set; }
        public string Descriptions { get; set; }
        public int UserId { get; set; }
    }
}
