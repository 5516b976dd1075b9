/*
 * Appends timestamped error entries to a text file, measures text with GDI+, and resizes WinForms
 * controls to fit wrapped text; it also holds two shared Font objects. Log(message, title,
 * filePath) opens the file for appending and hands the writer to Log(logMessage, txtWriter), which
 * writes the entry. Both catch every exception, so a failed write passes silently.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zennenex.Utility.Extenstion
{
    public static class StringExtensions
    {
        /// <summary>
        /// Static fonts created when the class is initialized and shared by every caller.
        /// </summary>
        public static Font KitchenDescriptionFont = new Font("B Homa", 9.0f, FontStyle.Bold, GraphicsUnit.Point);
        public static Font FactureContainerFont = new Font("B Yekan", 13.0f, FontStyle.Bold, GraphicsUnit.Point);

        /// <summary>
        /// log message to a text file using StreamWriter
        /// </summary>
        public static void Log(this string message, string title, string filePath)
        {
            try
            {
                // File.AppendText creates the file if it does not exist; the using block closes it
                // after each entry.
                using (StreamWriter sw = File.AppendText(filePath))
                {
                    Log(message, sw);
                }
            }
            catch (Exception ex) { ex.ToString(); }
        }
        //-------------------------------------------------------------------
        public static void Log(string logMessage, TextWriter txtWriter)
        {
            try
            {
                // Each entry is a timestamp line, the message line, a dashed separator and a blank
                // line.
                txtWriter.Write(DateTimeExtensions.ToLocalizedString(DateTime.Now, "YYYY-MM-DD hh:mm:ss") + " :");
                txtWriter.Write(Environment.NewLine);
                txtWriter.Write("Error message : {0}", logMessage);
                txtWriter.Write(Environment.NewLine);
                txtWriter.Write("-----------------------------------------------");
                txtWriter.Write(Environment.NewLine);
                txtWriter.Write(Environment.NewLine);
            }
            catch
            {
            }
        }

        //----------------------------------------------
        public static SizeF GetTextSizeInPixels(this string text, Font font)
        {
            // The 1x1 bitmap exists only to supply a Graphics object to measure with; both are
            // disposed afterwards.
            using (Bitmap image = new Bitmap(1, 1))
            using (Graphics graphic = Graphics.FromImage(image))
            {
                return graphic.MeasureString(text, font);
            }
        }
        //----------------------------------------------
        public static void UpdateHeight(this Control c, int additionalHeight)
        {
            // Width is fixed to the control's width and height is unbounded, so WordBreak wraps
            // the text and the measured height grows with the line count; e.g. 45 measured plus 10
            // additional gives 55.
            var proposedSize = new Size(c.Width, int.MaxValue);
            proposedSize = TextRenderer.MeasureText(c.Text, c.Font, proposedSize, TextFormatFlags.WordBreak);

            c.Height = proposedSize.Height + additionalHeight;
        }
    }
}
