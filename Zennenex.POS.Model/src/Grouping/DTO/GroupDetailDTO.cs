/*
 * Carries one group membership row with its ids, plus the nested Member and Ware records it refers
 * to.
 */
namespace Zennenex.POS.Model.Grouping.DTO
{
    public class GroupDetailDTO
    {
        public int Id { get; set; }
        public int GroupMasterId { get; set; }
        public int MemberId { get; set; }
        public int WareId { get; set; }

        public Member Member { get; set; }
        public Ware Ware { get; set; }
    }
}
