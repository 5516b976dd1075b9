/*
 * Formats numeric strings with thousands separators and cuts strings to a maximum length.
 */
using System;

namespace Zennenex.POS.PrintController.UtilityClasses
{
    public static class StringUtility
    {
        /// <summary>
        /// Walks the string from its end and puts a comma before every third character, so
        /// "1234567" becomes "1,234,567". Each character counts, so the input is expected to hold
        /// digits only.
        /// </summary>
        public static String GetCommaDelimitedNumber(this String StrIn)
        {
            int iLength;
            int i;
            int j;
            string strOut = "";

            iLength = StrIn.Length;

            // An empty string skips the loop and returns "0".
            if (iLength == 0)
            {
                strOut = "0";
            }

            j = 0;

            for (i = iLength; i > 0; i--)
            {
                if (j == 3)
                {
                    strOut = "," + strOut;
                    j = 0;
                }

                strOut = StrIn.Substring(i - 1, 1) + strOut;
                j++;
            }

            return strOut;
        }

        [Obsolete("use Zennenex.Utility.StringExtensions.GetTextSizeInPixels instead")]
        public static String TrimLongStringLenght(this String strIn, int len)
        {
            int i;
            int j;

            i = strIn.Length;

            // Keeps the first len characters, so ("abcdef", 4) gives "abcd". Shorter strings are
            // returned unchanged.
            if (i >= len)
            {
                j = i - len;

                strIn = strIn.Substring(0, strIn.Length - j);

                return strIn;
            }
            return strIn;
        }

    }
}
