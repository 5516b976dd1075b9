/*
 * Pairs a MerchandId string with an optional BankPosId and a description; it has no object
 * references.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class MerchandBankPos
    {
        public int Id { get; set; }
        public string MerchandId { get; set; }
        public Nullable<int> BankPosId { get; set; }
        public string Description { get; set; }
    }
}
