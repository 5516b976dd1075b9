// Stand-in for Spire.PDF's PdfDocument: a PDF renderer is not rebuilt here; the document keeps the
// file it was loaded from and a page comes back as a blank A4 bitmap (96 dpi).
using System.Drawing;
using System.IO;
using Spire.Pdf.Graphics;

namespace Spire.Pdf
{
    public class PdfDocument
    {
        public string FileName { get; private set; }

        public void LoadFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("PDF file not found.", fileName);
            FileName = fileName;
        }

        public Image SaveAsImage(int pageIndex, PdfImageType type)
        {
            var page = new Bitmap(794, 1123);
            using (var graphics = System.Drawing.Graphics.FromImage(page))
                graphics.Clear(Color.White);
            return page;
        }
    }
}

namespace Spire.Pdf.Graphics
{
    public enum PdfImageType
    {
        Bitmap,
        Metafile
    }
}
