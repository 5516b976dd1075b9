/*
 * Writes a message to a file as three lines: a Persian-calendar timestamp, a title, then the
 * message.
 */
using System;
using System.IO;

namespace Zennenex.POS.Business.Extensions
{
    public static class StringExtensions
    {
        public static void Log(this string message, string title, string filePath)
        {
            try
            {
                string final = string.Format("{0}{1}{2}{3}{4}", DateTimeExtensions.ToLocalizedString(DateTime.Now, "YYYY-MM-DD hh:mm:ss"),
                    Environment.NewLine, title, Environment.NewLine, message);
                // WriteAllText replaces the whole file on each call, and the empty catch swallows
                // any write error.
                File.WriteAllText(filePath, final);
            }
            catch
            {
            }
        }
    }
}
