using System;
using System.IO;
using Xunit;
using Zennenex.FingerPrint.Business;

namespace Devices.Tests
{
    /// <summary>
    /// FingerPrintController with the Suprema stand-in. Enrolling (Save) asks SQL Server's Fingerprints
    /// table for the last serial before the template reaches the Suprema store, so the test stops at capture.
    /// </summary>
    public class FingerPrintControllerTests
    {
        [Fact]
        public void CaptureOnAnEmptyStoreGivesTemplateImageAndNoMatch()
        {
            var image = Path.Combine(Path.GetTempPath(), "suprema-" + Guid.NewGuid().ToString("N") + ".raw");
            var pixels = new byte[320 * 480];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = (byte)(i * 7 % 251);
            File.WriteAllBytes(image, pixels);
            Environment.SetEnvironmentVariable("SUPREMA_SCANNER_IMAGE", image);
            FingerPrintController.Instance.SetDatabaseInfo("localhost", "ZennenexMembers", true, "", "");

            var scan = FingerPrintController.Instance.Capture();

            Assert.Equal(-1, scan.Serial);
            Assert.Equal(1024, scan.TemplateSize);
            Assert.Equal(480, scan.Bitmap.Height);
            File.Delete(image);
        }
    }
}
