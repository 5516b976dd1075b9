/*
 * Turns scanner input, grabbed by a BarcodeReader on a window handle, into items on the current
 * order. Codes that start with 21 or 22 and have 12 or 13 characters are split by the configured
 * barcode format into a product id and a quantity. Every other code is looked up as a whole
 * barcode. When no product matches, a modal message opens, and a background thread dismisses it
 * after two seconds unless the user has closed it already.
 */
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.RawInput;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Barcode
{
    public class BarcodeWrapper
    {
        public event Action ActivateApp;
        private readonly OrderPageVm orderPageVm;

        private readonly BarcodeReader barcodeReader;
        /// <summary>
        /// Shared between the UI thread and the dismiss thread, and false while the not-found
        /// message is open.
        /// </summary>
        bool userClosedTheErrorDialog;

        public BarcodeWrapper(IntPtr handle, OrderPageVm orderPageVm)
        {
            this.orderPageVm = orderPageVm;
            barcodeReader = new BarcodeReader(handle);
            barcodeReader.EventBarcodeReaderInputGrabbed += BarcodeInputGrabbed;
        }

        void BarcodeInputGrabbed(string barcode)
        {
            if (barcode.StartsWith("21") || barcode.StartsWith("22"))
            {
                if (barcode.Length == 13 || barcode.Length == 12)
                {
                    // In BarcodeFormat, the run of 'c' characters marks the product id digits and
                    // the run of 'h' characters marks the quantity digits. Example: with 'c' at
                    // 2–6 and 'h' at 7–11, digits 2–6 give the id, and quantity digits 01250
                    // become 01.250, which is 1.25. If a letter is missing or a run lies past the
                    // end of the barcode, Substring throws.
                    var productIndex = SettingController.Business.Services.CurrentSettings.BarcodeFormat.IndexOf("c");
                    var productLen = SettingController.Business.Services.CurrentSettings.BarcodeFormat.LastIndexOf("c") - productIndex + 1;
                    var quantityIndex = SettingController.Business.Services.CurrentSettings.BarcodeFormat.IndexOf("h");
                    var quantityLen = SettingController.Business.Services.CurrentSettings.BarcodeFormat.LastIndexOf("h") - quantityIndex + 1;
                    var ProducrId = int.Parse(barcode.Substring(productIndex, productLen));
                    var quantity = double.Parse(barcode.Substring(quantityIndex, quantityLen).Insert(2, "."), System.Globalization.CultureInfo.InvariantCulture);
                    FindWareById(ProducrId, quantity);
                    return;
                }
            }
            FindWareByBarcode(barcode);

        }

        private void FindWareById(int Id, double quantity)
        {
            // With no OrderPageVm nothing happens, and no not-found message is shown either.
            if (orderPageVm != null)
            {
                var foodVm = orderPageVm.Menu.GetFoodById(Id);

                if (foodVm != null)
                {
                    orderPageVm.AddFoodToCurrentOrder(foodVm, quantity);
                }
                else ShowProductNotFoundError();
            }
        }

        private void FindWareByBarcode(string barcode)
        {
            if (orderPageVm != null)
            {
                var foodVm = orderPageVm.Menu.GetFoodByBarcode(barcode);

                if (foodVm != null)
                {
                    orderPageVm.AddFoodToCurrentOrder(foodVm);
                }
                else ShowProductNotFoundError();
            }

        }

        private void ShowProductNotFoundError()
        {
            // MessageBox.Show blocks until the message is closed, so the flag stays false exactly
            // while the message is open.
            userClosedTheErrorDialog = false;
            new System.Threading.Thread(SendSpaceKeyAfterTwoSeconds).Start();
            MessageBox.Show("این محصول وجود ندارد");
            userClosedTheErrorDialog = true;
        }
        private void SendSpaceKeyAfterTwoSeconds()
        {
            System.Threading.Thread.Sleep(2000);
            // ActivateApp is raised before the key is sent because SendKeys types into whichever
            // window is active. The space then presses the message box's focused button.
            if (!userClosedTheErrorDialog)
            {
                ActivateApp?.Invoke();
                System.Windows.Forms.SendKeys.SendWait(" ");
            }
        }
    }
}
