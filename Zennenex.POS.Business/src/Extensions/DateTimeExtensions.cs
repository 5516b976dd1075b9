/*
 * Formats a DateTime as a Persian (Solar Hijri) calendar date and time by substituting numeric
 * parts into a pattern made of letter tokens such as YYYY, MM, DD, hh, mm and ss.
 */
using System;
using System.Globalization;

namespace Zennenex.POS.Business.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToLocalizedString(this DateTime input, string format)
        {
            int y = 0;
            int m = 0;
            int d = 0;
            // Time of day is read directly from the input, because only the date part differs
            // between calendars.
            int h = input.Hour;
            int min = input.Minute;
            int sec = input.Second;

            // The year, month and day come from PersianCalendar, not from the Gregorian fields of
            // the input.
            PersianCalendar p = new PersianCalendar();
            y = p.GetYear(input);
            m = p.GetMonth(input);
            d = p.GetDayOfMonth(input);

            // Longer tokens are replaced before shorter ones, so YYYY is consumed before YY and MM
            // before M; doubled tokens pad to two digits (month 7 gives "07"), while single ones
            // do not ("7").
            return format
                .Replace("YYYY", y.ToString("0###"))
                .Replace("YY", (y % 100).ToString("0#"))
                .Replace("MM", m.ToString("0#"))
                .Replace("M", m.ToString("##"))
                .Replace("DD", d.ToString("0#"))
                .Replace("D", d.ToString("##"))
                .Replace("hh", h.ToString("0#"))
                .Replace("h", h.ToString("0"))
                .Replace("mm", min.ToString("0#"))
                .Replace("m", min.ToString("0"))
                .Replace("ss", sec.ToString("0#"))
                .Replace("s", sec.ToString(""));
        }
    }
}
