/*
 * Holds the outcome of deleting a discount group, with member and facture counts.
 */
namespace Zennenex.POS.Business
{
    public class DeleteDiscountGroupResult
    {
        public bool IsDeleted { get; set; }
        public int MemberCount { get; set; }
        public int FactureCount { get; set; }
    }
}
