using Zennenex.POS.Console.ViewModel.Interface;
using Zennenex.POS.Console.ViewModel.Saloon;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The saloon page's ISaloonView (SaloonPageVm.View): hiding the invoice details closes the
    /// panels of the table's invoices and of the order, which the saloon template shows while
    /// their IsVisible is set.
    /// </summary>
    public class SaloonView : ISaloonView
    {
        private readonly SaloonPageVm page;

        public SaloonView(SaloonPageVm page)
        {
            this.page = page;
        }

        public void HideInvoiceDetails()
        {
            page.OrdersTable.IsVisible = false;
            page.OrderDetailsTable.IsVisible = false;
        }
    }
}
