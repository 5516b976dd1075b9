/*
 * Pairs a bill receiver id with its numeric bill state.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    public class OnlinePayGetPaymentStatus
    {
        public short BillState { get; set; }

        public string BillReciverId { get; set; }
    }
}
