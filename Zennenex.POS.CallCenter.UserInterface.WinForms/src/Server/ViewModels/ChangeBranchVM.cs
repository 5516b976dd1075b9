/*
 * Plain property bag describing a facture's move from OldBranchId to NewBranchId, with a
 * ChangeDeliveryPrices flag and two integer prices; it holds no logic.
 */
namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ViewModels
{
    public class ChangeBranchVM
    {
        public int FactureId { get; set; }
        public int OldBranchId { get; set; }
        public int NewBranchId { get; set; }
        public bool ChangeDeliveryPrices { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DriverSharePrice { get; set; }
    }
}
