// Stand-in for the BioNetACS fingerprint scanner SDK (BioNetACSLib, BioNetACSDLL) that 018
// QuaroBex.FingerReader calls. No USB scanner is here: the stand-in scanner is the 352x288 8-bit
// raw image file named by the environment variable BIONETACS_SCANNER_IMAGE (no variable, no
// device). Templates are the image reduced to 9456 bytes; matching compares templates byte by byte.
using System;
using System.IO;
using System.IO.Compression;

namespace BioNetACSLib
{
    public static class BioNetACSDLL
    {
        private const int Width = 352, Height = 288, TemplateSize = 9456;
        private static bool _open;
        private static int _level404 = 5, _level404vs9052 = 5, _level9052 = 9, _indexing = 1;

        private static string ImagePath => Environment.GetEnvironmentVariable("BIONETACS_SCANNER_IMAGE");

        public static void _AlgoInit() { }
        public static int _GetImgSize() => Width * Height;
        public static int _GetImgWidth() => Width;
        public static int _GetImgHeight() => Height;

        public static int _OpenNetAccessDevice()
        {
            _open = !string.IsNullOrEmpty(ImagePath);
            return _open ? 1 : 0;
        }

        public static int _OpenNetAccessDeviceByUSN(string usn) => usn == _GetUSN() ? _OpenNetAccessDevice() : 0;
        public static void _CloseNetAccessDevice() => _open = false;
        public static void _ControlTOUCH(bool on) { }
        public static short _ControlLED(bool red, bool green, bool blue) => (short)(_open ? 1 : 0);
        public static int _GetDeviceStatus() => string.IsNullOrEmpty(ImagePath) ? 0 : 1;
        public static string _GetUSN() => string.IsNullOrEmpty(ImagePath) ? "" : "STANDIN-" + Path.GetFileNameWithoutExtension(ImagePath);
        public static string _GetUSNList() => _GetUSN();
        public static string _GetSDKVersion() => "stand-in";
        public static int _GetUSBKey() => 0;

        /// <summary>
        /// 2 = image read (the file exists), 0 = no finger on the sensor (no file), -1 = device not open.
        /// </summary>
        public static int _GetNetAccessImage(byte[] image)
        {
            if (!_open) return -1;
            if (!File.Exists(ImagePath)) return 0;
            var data = File.ReadAllBytes(ImagePath);
            Array.Copy(data, image, Math.Min(data.Length, image.Length));
            return 2;
        }

        public static byte[] _RotateImage(byte[] image, bool invert)
        {
            var rotated = new byte[Width * Height];
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    byte v = image[y * Width + x];
                    rotated[x * Height + (Height - 1 - y)] = invert ? (byte)(255 - v) : v;
                }
            return rotated;
        }

        public static void _InvertImage(byte[] image)
        {
            for (int i = 0; i < image.Length; i++) image[i] = (byte)(255 - image[i]);
        }

        /// <summary>The template is the image averaged down to 9456 cells of consecutive pixels.</summary>
        public static int _ExtractFt(byte[] image, byte[] template)
        {
            if (image == null || image.Length < Width * Height) return 0;
            int cell = Width * Height / TemplateSize + 1;
            for (int i = 0; i < TemplateSize; i++)
            {
                int sum = 0, n = 0;
                for (int j = i * cell; j < Math.Min((i + 1) * cell, image.Length); j++, n++) sum += image[j];
                template[i] = (byte)(n == 0 ? 0 : sum / n);
            }
            return 1;
        }

        public static byte[] _Extract404From9456Template(byte[] template)
        {
            var t = new byte[404];
            Array.Copy(template, t, 404);
            return t;
        }

        /// <summary>Score 0..100: 100 less the mean byte difference scaled to 100.</summary>
        private static int Compare(byte[] a, byte[] b, int length)
        {
            long diff = 0;
            for (int i = 0; i < length; i++) diff += Math.Abs(a[i] - b[i]);
            return (int)(100 - diff * 100 / (255L * length));
        }

        public static int _CompareFt9052vs9052(byte[] a, byte[] b) => Compare(a, b, 9052);
        public static int _CompareFt404vs404(byte[] a, byte[] b) => Compare(a, b, 404);
        public static int _CompareFt404vs9052(byte[] a, byte[] b) => Compare(a, b, 404);

        public static short _Enroll_SingleTemplate(byte[] img1, byte[] img2, byte[] img3, byte[] fea1, byte[] fea2, byte[] fea3, byte[] result)
        {
            if (_ExtractFt(img1, fea1) <= 0 || _ExtractFt(img2, fea2) <= 0 || _ExtractFt(img3, fea3) <= 0) return -1;
            for (int i = 0; i < TemplateSize; i++) result[i] = (byte)((fea1[i] + fea2[i] + fea3[i]) / 3);
            return 1;
        }

        public static short _Enroll_MultiTemplate(byte[] fea1, byte[] fea2, byte[] fea3, byte[] img4, byte[] img5, byte[] img6, byte[] result1, byte[] result2)
        {
            var f4 = new byte[TemplateSize]; var f5 = new byte[TemplateSize]; var f6 = new byte[TemplateSize];
            if (_Enroll_SingleTemplate(img4, img5, img6, f4, f5, f6, result2) <= 0) return -1;
            for (int i = 0; i < TemplateSize; i++) result1[i] = (byte)((fea1[i] + fea2[i] + fea3[i]) / 3);
            return 1;
        }

        /// <summary>NFIQ 1 (best) to 5: from the spread of grey values.</summary>
        public static byte _IB_comp_nfiq(byte[] image) => (byte)(5 - Math.Min(4, _GetIBQualityScore(image) / 20));

        public static int _GetIBQualityScore(byte[] image)
        {
            int min = 255, max = 0;
            foreach (var v in image) { if (v < min) min = v; if (v > max) max = v; }
            return Math.Max(0, max - min) * 100 / 255;
        }

        public static byte[] _EnhanceImage(byte[] image)
        {
            int min = 255, max = 0;
            foreach (var v in image) { if (v < min) min = v; if (v > max) max = v; }
            var result = new byte[image.Length];
            for (int i = 0; i < image.Length; i++) result[i] = (byte)(max == min ? image[i] : (image[i] - min) * 255 / (max - min));
            return result;
        }

        public static byte[] _GetPreProcessingImage(int level) => new byte[Width * Height];

        public static byte[] _IB_WSQCompressImage(byte[] image)
        {
            using (var ms = new MemoryStream())
            {
                // This is plain Deflate, not WSQ, so the result is lossless and no WSQ decoder can
                // read it.
                using (var z = new DeflateStream(ms, CompressionMode.Compress)) z.Write(image, 0, image.Length);
                return ms.ToArray();
            }
        }

        public static byte[] _IB_WSQExpandImage(byte[] compressed)
        {
            using (var z = new DeflateStream(new MemoryStream(compressed), CompressionMode.Decompress))
            using (var ms = new MemoryStream())
            {
                z.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static int _GetSecurityLevel404vs404() => _level404;
        public static void _PutSecurityLevel404vs404(int value) => _level404 = value;
        public static int _GetSecurityLevel404vs9052() => _level404vs9052;
        public static void _PutSecurityLevel404vs9052(int value) => _level404vs9052 = value;
        public static int _GetSecurityLevel9052vs9052() => _level9052;
        public static void _PutSecurityLevel9052vs9052(int value) => _level9052 = value;
        public static int _GetIndexingLevel() => _indexing;
        public static void _PutIndexingLevel(int value) => _indexing = value;
    }
}
