/*
 * Pairs a ware name with a nullable quantity, with no ids or relations.
 */
namespace Zennenex.POS.Model
{
    public class MemberSummaryBoardFavoriteWares
    {
        public string WareName { get; set; }
        public double? Quantity { get; set; }
    }
}
