/*
 * Text helpers for printed output. One groups characters in threes with commas, and the other cuts
 * a string to a maximum length.
 */
namespace Zennenex.POS.PrintController.Accounting.UtilityClasses
{
  public class StringUtility
    {
        public static string GetCommaDelimitedNumber(string StrIn)
        {
            int intLen = StrIn.Length;

            string strOut = "";

            // An empty input skips the loop and returns "0".
            if (intLen == 0)
            {
                strOut = "0";
            }

            int intCount = 0;

            // Walks from the last character to the first and puts a comma before every completed
            // group of three. For example, "1234567" gives "1,234,567", and "123" gives "123" with
            // no comma.
            for (int i = intLen; i > 0; i--)
            {
                if (intCount == 3)
                {
                    strOut = "," + strOut;
                    intCount = 0;
                }
                strOut = StrIn.Substring(i - 1, 1) + strOut;
                intCount++;
            }
            return strOut;
        }

        public static string TrimLongStringLenght(string strIn, int len)
        {
            int intStrLen = strIn.Length;

            // When the string has at least len characters, only the first len are kept. For
            // example, "abcdef" with len 4 gives "abcd". Shorter strings come back unchanged.
            if (intStrLen >= len)
            {

                int intDiv = intStrLen - len;

                strIn = strIn.Substring(0, strIn.Length - intDiv);

                return strIn;

            }
            else
            {
                return strIn;
            }

        }
    }
}
