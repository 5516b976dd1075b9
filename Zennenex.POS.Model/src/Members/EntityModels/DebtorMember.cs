/*
 * Holds one row of a debtor listing: an invoice, its member, and the invoice price.
 */
namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DebtorMember
    {
        public int FactureId { get; set; }
        public int MemberId { get; set; }
        public string MemberName { get; set; }
        /// <summary>
        /// A long, so invoice totals beyond the int range still fit.
        /// </summary>
        public long FacturePrice { get; set; }
        public int TotalCount { get; set; }
    }
}
