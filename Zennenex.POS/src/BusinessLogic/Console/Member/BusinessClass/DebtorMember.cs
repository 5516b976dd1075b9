/*
 * Holds a debtor member's id and name together with that member's invoices, each an id and a
 * price; GetDebtorMembers builds these from flat rows.
 */
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Member.BusinessClass
{
    public class DebtorMember
    {
        public List<DebtorMemberInvoice> DebtorMemberInvoices { get; set; }
        public int MemberId { get; set; }
        public string MemberName { get; set; }
    }

    public class DebtorMemberInvoice
    {
        public int FactureId { get; set; }
        public long FacturePrice { get; set; }
    }
}
