/*
 * Helpers for strings: splitting a merchandise code into levels, lenient number parsing, quoting
 * for SQL literals, and swapping Persian and Arabic letter forms.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// merchCodeLength needs at least three entries, because all three are read once value is
        /// non-empty. Example: with lengths {2,3,4}, "1234567" gives level "12" and then "345", and
        /// the third level is skipped because 7 &lt; 9. A null or empty value gives a code built
        /// from null.
        /// </summary>
        public static MerchandiseCode ToMerchandiseCode(this string value, int[] merchCodeLength)
        {
            var code = new MerchandiseCode(null);
            if (string.IsNullOrEmpty(value))
                return code;

            if (value.Length >= merchCodeLength[0])
            {
                code = new MerchandiseCode(new[] { value.Substring(0, merchCodeLength[0]) });
            }
            if (value.Length >= merchCodeLength[0] + merchCodeLength[1])
            {
                code = code.AddNextLevel(value.Substring(merchCodeLength[0], merchCodeLength[1]));
            }
            if (value.Length >= merchCodeLength[0] + merchCodeLength[1] + merchCodeLength[2])
            {
                code = code.AddNextLevel(value.Substring(merchCodeLength[0] + merchCodeLength[1], merchCodeLength[2]));
            }
            return code;
        }

        public static int ToInt(this string value)
        {
            int x;
            // On a failed parse the result is 0, so "abc" and "0" give the same value.
            if (!int.TryParse(value, out x))
                return 0;

            return x;
        }

        public static double ToDouble(this string value)
        {
            double x;
            if (!double.TryParse(value, out x))
                return 0;

            return x;
        }

        /// <summary>
        /// Surrounds the text with N' ... '.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public static string ToSqlUnicodeString(this string input)
        {
            // Doubles each single quote so the result can be used as a literal, for example it's
            // becomes N'it''s'.
            return "N'" + input.Replace("'", "''") + "'";
        }

        public static string ToArabicCollationString(this string text)
        {
            // Trims the text and replaces Persian ye and keh with their Arabic forms.
            // ToPersianCollationString does the reverse.
            return text.Trim().Replace("ی", "ي").Replace("ک", "ك");
        }

        public static string ToPersianCollationString(this string text)
        {
            return text.Trim().Replace("ي", "ی").Replace("ك", "ک");
        }
    }
}
