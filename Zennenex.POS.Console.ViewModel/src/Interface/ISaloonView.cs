/*
 * Callback that lets a saloon view model ask its view to hide invoice details.
 */
namespace Zennenex.POS.Console.ViewModel.Interface
{
    public interface ISaloonView
    {
        void HideInvoiceDetails();
    }
}
