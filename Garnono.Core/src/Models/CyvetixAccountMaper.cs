/*
 * Maps a branch's account id to a sales account id, with a revenue percentage.
 */
namespace Garnono.Core.Models
{
    public class CyvetixAccountMaper
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string AccountId { get; set; }
        public string SellAccountId { get; set; }
        public float RevenuePercentage { get; set; }
    }
}
