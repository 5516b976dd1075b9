/*
 * Holds one scan's result: the template bytes and their used length, the captured image, and the
 * serial of the matching stored template, or -1 when none matches.
 */
using System.Drawing;

namespace Zennenex.FingerPrint.Business
{
    public class FingerPrintData
    {
        public FingerPrintData(byte[] data, Bitmap bitmap)
        {
            this.Bitmap = bitmap;
            this.Data = data;
        }

        public FingerPrintData()
        {

        }

        public int Serial { get; set; }

        public Bitmap Bitmap { get; set; }

        public byte[] Data { get; set; }

        public int TemplateSize { get; set; }

    }
}
