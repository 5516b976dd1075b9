/*
 * One favorite ware of a member; its quantity may be null.
 */
namespace Zennenex.POS.Model.ViewModels
{
    public class MemberSummaryBoardFavoriteWares
    {
        public string WareName { get; set; }
        public double? Quantity { get; set; }
    }
}
