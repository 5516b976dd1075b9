using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Ralnozo.Serialization;
using Xunit;

namespace Enterprise.Tests
{
    public class ImageEncoderTests
    {
        [Fact]
        public void EncodedImageLoadsBack()
        {
            string file = Path.GetTempFileName();
            using (var form = new FormImageXML())
            {
                // SaveImage is a non-public instance method. If it is renamed, GetMethod returns
                // null and this line throws.
                typeof(FormImageXML).GetMethod("SaveImage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new Bitmap(new Bitmap(20, 10), new Size(112, 112)), file });
            }
            Image loaded = FormImageXML.LoadImage(file);
            Assert.Equal(new Size(112, 112), loaded.Size);
        }

        [Fact]
        public void FileOfAnotherTypeLoadsAsNull()
        {
            string file = Path.GetTempFileName();
            using (var stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, new System.Collections.ArrayList { "not an image" });
            // LoadImage reports the failure in a message box: close it as soon as it shows.
            var timer = new Timer { Interval = 200 };
            // A WinForms timer ticks only while a message loop runs, which the modal box provides.
            // Each tick closes the first open form.
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) { f.Close(); break; } };
            timer.Start();
            Image loaded = FormImageXML.LoadImage(file);
            // Stopped so it can't close forms shown later.
            timer.Stop();
            Assert.Null(loaded);
        }
    }
}
