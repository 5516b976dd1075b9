/*
 * Records one application of a discount group to one facture for one member. It holds the
 * restaurant and group discount prices, whether each was applied on the facture, and an optional
 * discountable price.
 */
namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroupUsage
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        public int RestaurantDiscountPrice { get; set; }
        public bool IsRestaurantDiscountAppliedOnFacture { get; set; }
        public int GroupDiscountPrice { get; set; }
        public bool IsGroupDiscountAppliedOnFacture { get; set; }
        public int? DiscountablePrice { get; set; }
        public virtual DiscountGroup DiscountGroup { get; set; }
    }
}
