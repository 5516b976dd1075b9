// Stands in for the raw-input barcode reader of Zennenex.POS.RawInput (not in the tree): the device
// reader registers the scanner on the window handle and raises one event per scanned code. No scanner
// is attached here, so it raises none.
using System;

namespace Zennenex.POS.RawInput
{
    public class BarcodeReader
    {
        public BarcodeReader(IntPtr handle)
        {
        }

        public event Action<string> EventBarcodeReaderInputGrabbed;
    }
}
