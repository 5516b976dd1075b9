using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.Common;

namespace Zennenex.POS.Barcode
{
    /// <summary>
    /// Draws barcodes for the print reports; the image goes into the report's Barcode table as PNG bytes.
    /// </summary>
    public class BarcodeGenerator
    {
        public BarcodeResult GenerateBarcodeType128(string data)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = 300, Height = 80, PureBarcode = true }
            };
            using (var image = writer.Write(data))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return new BarcodeResult { Data = data, ImageResult = stream.ToArray() };
            }
        }
    }

    public class BarcodeResult
    {
        public string Data { get; set; }
        public byte[] ImageResult { get; set; }
    }
}
