/*
 * Pairs a selected reject reason id with its free-text description.
 */
namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Client.ViewModels
{
    public class RejectRequestVM
    {
        public int RejectReasonId { get; set; }
        public string RejectDescription { get; set; }
    }

}
