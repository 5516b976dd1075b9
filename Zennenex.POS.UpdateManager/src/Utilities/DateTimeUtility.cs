/*
 * Formats a DateTime in the Persian calendar by replacing tokens in a pattern string.
 */
using System;
using System.Globalization;

namespace Zennenex.POS.UpdateManager.Utilities
{
    public static class DateTimeUtility
    {
        public static string ToLocalizedString(this DateTime input, string format)
        {
            int year = 0;
            int month = 0;
            int day = 0;

            int hour = input.Hour;
            int minute = input.Minute;
            int second = input.Second;

            PersianCalendar c = new PersianCalendar();
            year = c.GetYear(input);
            month = c.GetMonth(input);
            day = c.GetDayOfMonth(input);

            // Replacements run in order with longer tokens first, so YYYY is consumed before YY
            // and MM before M. Tokens are case-sensitive: MM is the month and mm the minute.
            // Example: year 1402 gives 1402 for YYYY and 02 for YY; month 7 gives 07 for MM and 7
            // for M; hour 9 gives 09 for hh and 9 for h.
            return format.Replace("YYYY", year.ToString("0###"))
                         .Replace("YY", (year % 100).ToString("0#"))
                         .Replace("MM", month.ToString("0#"))
                         .Replace("M", month.ToString("##"))
                         .Replace("DD", day.ToString("0#"))
                         .Replace("D", day.ToString("##"))
                         .Replace("hh", hour.ToString("0#"))
                         .Replace("h", hour.ToString("0"))
                         .Replace("mm", minute.ToString("0#"))
                         .Replace("m", minute.ToString("0"))
                         .Replace("ss", second.ToString("0#"))
                         .Replace("s", second.ToString(""));
        }
    }
}
