/*
 * Formats a byte count as bytes, KB or MB using powers of 1024, rounding to three decimals.
 */
using System;

namespace Zennenex.POS.UpdateManager.Utilities
{
    public static class FileSizeUtility
    {
        public static string ToFileSize(this long value)
        {
            string result = "";
            if (value < 1024)
            {
                result = string.Format("{0} bytes", value);
            }
            else if (value < (1024 * 1024))
            {
                // Example: 1536 bytes gives 1.5 KB.
                result = string.Format("{0} KB", Math.Round((value / 1024.0F), 3));
            }
            else
            {
                // Example: 3145728 bytes gives 3 MB.
                result = string.Format("{0} MB", Math.Round((value / (1024.0F * 1024.0F)), 3));
            }
            // Any '/' produced by the current culture's number formatting becomes '.'.
            return result.Replace("/", ".");
        }
    }
}
