// Stand-in for the Suprema BioMini SDK (Suprema.UFScanner.dll, UFMatcher, UFDatabase) that 054
// Zennenex.FingerPrint.Business calls; the scanner is not rebuilt. A scanner is attached when the
// environment variable SUPREMA_SCANNER_IMAGE names an 8-bit grey image file (width 320); a capture
// reads that file. Templates are the image averaged down to cells; UFDatabase keeps the templates
// of this process in memory.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Suprema
{
    public enum UFS_STATUS { UFS_OK = 0, UFS_ERROR = -1, UFS_ERR_NO_LICENSE = -101, UFS_ERR_ALREADY_INITIALIZED = -201, UFS_ERR_NOT_INITIALIZED = -202, UFS_ERR_CAPTURE_FAILED = -211, UFS_ERR_EXTRACTION_FAILED = -301 }

    public enum UFD_STATUS { UFD_ST_OK = 0, UFD_ST_ERROR = -1, UFD_ERR_NOT_OPENED = -2, UFD_ERR_NO_DATA = -3 }

    public enum UFM_STATUS { UFM_OK = 0, UFM_ERROR = -1 }

    public class UFScannerManager
    {
        private readonly ISynchronizeInvoke _owner;
        private bool _initialized;

        public UFScannerManager(ISynchronizeInvoke owner)
        {
            _owner = owner;
        }

        public List<UFScanner> Scanners { get; } = new List<UFScanner>();

        public UFS_STATUS Init()
        {
            if (_initialized)
                return UFS_STATUS.UFS_ERR_ALREADY_INITIALIZED;
            _initialized = true;
            var image = Environment.GetEnvironmentVariable("SUPREMA_SCANNER_IMAGE");
            if (!string.IsNullOrEmpty(image))
                Scanners.Add(new UFScanner(image));
            return UFS_STATUS.UFS_OK;
        }
    }

    public class UFScanner
    {
        private const int Width = 320;
        private readonly string _imagePath;
        private byte[] _image;

        internal UFScanner(string imagePath)
        {
            _imagePath = imagePath;
        }

        /// <summary>
        /// Gives the bare enum name as the message in this stub, where the SDK gives a descriptive
        /// text.
        /// </summary>
        public static UFS_STATUS GetErrorString(UFS_STATUS status, out string error)
        {
            error = status.ToString();
            return UFS_STATUS.UFS_OK;
        }

        public void ClearCaptureImageBuffer()
        {
            _image = null;
        }

        public UFS_STATUS CaptureSingleImage()
        {
            if (!File.Exists(_imagePath))
                return UFS_STATUS.UFS_ERR_CAPTURE_FAILED;
            _image = File.ReadAllBytes(_imagePath);
            return UFS_STATUS.UFS_OK;
        }

        /// <summary>
        /// Fills template with the captured image averaged down to template.Length cells; quality
        /// is the grey-value spread in percent.
        /// </summary>
        public UFS_STATUS Extract(byte[] template, out int templateSize, out int quality)
        {
            templateSize = 0;
            quality = 0;
            if (_image == null || _image.Length < template.Length)
                return UFS_STATUS.UFS_ERR_EXTRACTION_FAILED;
            int cell = _image.Length / template.Length, min = 255, max = 0;
            for (int i = 0; i < template.Length; i++)
            {
                int sum = 0;
                for (int j = i * cell; j < (i + 1) * cell; j++) sum += _image[j];
                template[i] = (byte)(sum / cell);
                min = Math.Min(min, template[i]);
                max = Math.Max(max, template[i]);
            }
            templateSize = template.Length;
            quality = (max - min) * 100 / 255;
            return UFS_STATUS.UFS_OK;
        }

        public UFS_STATUS GetCaptureImageBuffer(out Bitmap image, out int size)
        {
            image = null;
            size = 0;
            if (_image == null)
                return UFS_STATUS.UFS_ERR_CAPTURE_FAILED;
            int height = _image.Length / Width;
            image = new Bitmap(Width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < Width; x++)
                {
                    int v = _image[y * Width + x];
                    image.SetPixel(x, y, Color.FromArgb(v, v, v));
                }
            size = _image.Length;
            return UFS_STATUS.UFS_OK;
        }
    }

    public class UFMatcher
    {
        /// <summary>
        /// matchIndex is the index of the first stored template whose mean byte difference from
        /// template is under 5% of the grey range, or -1.
        /// </summary>
        public UFM_STATUS Identify(byte[] template, int templateSize, byte[][] templates, int[] templateSizes, int templateCount, int timeout, out int matchIndex)
        {
            // timeout is ignored in this stub; in the SDK it bounds how long identifying may take.
            matchIndex = -1;
            for (int t = 0; t < templateCount; t++)
            {
                int size = Math.Min(templateSize, templateSizes[t]);
                if (size == 0) continue;
                long diff = 0;
                for (int i = 0; i < size; i++) diff += Math.Abs(template[i] - templates[t][i]);
                if (diff * 100 / (255L * size) < 5)
                {
                    matchIndex = t;
                    break;
                }
            }
            return UFM_STATUS.UFM_OK;
        }
    }

    public class UFDatabase
    {
        private class Entry
        {
            public int Serial;
            public string UserId;
            public byte[] Template;
        }

        private readonly List<Entry> _entries = new List<Entry>();
        private bool _open;

        public UFD_STATUS Open(string connection, string userId, string password)
        {
            // Ignores the connection and credentials and always succeeds in this stub, where the
            // SDK opens that database and can fail.
            _open = true;
            return UFD_STATUS.UFD_ST_OK;
        }

        public UFD_STATUS GetDataNumber(out int count)
        {
            count = _entries.Count;
            return _open ? UFD_STATUS.UFD_ST_OK : UFD_STATUS.UFD_ERR_NOT_OPENED;
        }

        public UFD_STATUS AddData(string userId, int fingerIndex, byte[] template1, int template1Size, byte[] template2, int template2Size, string memo)
        {
            if (!_open)
                return UFD_STATUS.UFD_ERR_NOT_OPENED;
            var template = new byte[template1Size];
            Array.Copy(template1, template, template1Size);
            _entries.Add(new Entry { Serial = _entries.Count == 0 ? 1 : _entries[_entries.Count - 1].Serial + 1, UserId = userId, Template = template });
            return UFD_STATUS.UFD_ST_OK;
        }

        public UFD_STATUS GetTemplateListWithSerial(out byte[][] templates, out int[] templateSizes, out int count, out int[] serials)
        {
            count = _entries.Count;
            templates = _entries.ConvertAll(e => e.Template).ToArray();
            templateSizes = _entries.ConvertAll(e => e.Template.Length).ToArray();
            serials = _entries.ConvertAll(e => e.Serial).ToArray();
            return _open ? UFD_STATUS.UFD_ST_OK : UFD_STATUS.UFD_ERR_NOT_OPENED;
        }

        public UFD_STATUS RemoveDataBySerial(int serial)
        {
            return _entries.RemoveAll(e => e.Serial == serial) > 0 ? UFD_STATUS.UFD_ST_OK : UFD_STATUS.UFD_ERR_NO_DATA;
        }
    }
}
