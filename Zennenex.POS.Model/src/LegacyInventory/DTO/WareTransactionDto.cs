/*
 * Records one ware transaction, typed by WareTransactionTypeId, with a fractional Quantity. It may
 * be tied to a facture or a ware receipt through nullable ids, and carries an optional date and
 * branch ids.
 */
using System;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareTransactionDto
    {
        public int Id { get; set; }
        public int WareId { get; set; }
        public int WareTransactionTypeId { get; set; }
        public double Quantity { get; set; }
        public int? FactureId { get; set; }
        public int? WareReceiptId { get; set; }
        public DateTime? Date { get; set; }
        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1
    }
}
