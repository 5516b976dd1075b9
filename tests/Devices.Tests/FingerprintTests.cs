using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using QuaroBex.Enroll3Finger;
using Xunit;

namespace Devices.Tests
{
    /// <summary>QuaroBex.Enroll3Finger/QuaroBex.FingerReader: enrolling three scans of a finger through the BioNetACS scanner stand-in.</summary>
    public class FingerprintTests
    {
        /// <summary>
        /// Reading Handle creates it, so every control in the tree has a window for the scan
        /// threads to Invoke on.
        /// </summary>
        static void CreateHandles(Control control)
        {
            var handle = control.Handle;
            foreach (Control child in control.Controls) CreateHandles(child);
        }

        [Fact]
        public void EnrollThreeScansGivesATemplate()
        {
            var image = Path.Combine(Path.GetTempPath(), "finger-" + Guid.NewGuid().ToString("N") + ".raw");
            var pixels = new byte[352 * 288];
            // Values step through 0, 30, …, 180 and repeat.
            for (int i = 0; i < pixels.Length; i++) pixels[i] = (byte)(i % 7 * 30);
            // The file does not exist yet. An absent image means no finger is on the scanner.
            Environment.SetEnvironmentVariable("BIONETACS_SCANNER_IMAGE", image);
            var done = new ManualResetEventSlim();
            var form = new Form();
            var control = new EnrollTemplateControl();
            form.Controls.Add(control);
            form.Show();                                   // the scan threads Invoke onto the window's thread
            CreateHandles(control);
            control.PlaceFinger += () =>
            {
                File.WriteAllBytes(image + ".new", pixels);
                File.Move(image + ".new", image);          // the whole image lands at once
            };
            // Deleting the image makes the scanner read as empty again.
            control.RaiseFinger += () => File.Delete(image);
            // Both outcomes release the wait. Success is judged by the assertions below.
            control.EnrollComplete += done.Set;
            control.EnrollError += done.Set;

            control.StartEnrollSequence();

            // The message loop must run for the scan threads' Invoke calls to complete. 30 seconds
            // caps the wait.
            for (var end = DateTime.Now.AddSeconds(30); !done.IsSet && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            form.Close();
            Assert.True(done.IsSet);
            Assert.Equal("", control.LastErrorText());
            Assert.Equal(1, control.EnrollResult);
            Assert.Equal(9456, control.GetEnrollTemplate().Length);
            // 1 << 7 is 128: only bit 7 is set.
            Assert.Equal(1 << 7, control.EnrolledFingerBitset);
            File.Delete(image);
        }
    }
}
