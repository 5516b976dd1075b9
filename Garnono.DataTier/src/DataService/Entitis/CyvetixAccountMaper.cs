/*
 * Holds one branch's link to an account id and a sell account id.
 */
using Garnono.Core.Models;

namespace Garnono.DataTier.DataService.Entitis
{
    public class CyvetixAccountMaper
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string AccountId { get; set; }
        public string SellAccountId { get; set; }
    }
}
