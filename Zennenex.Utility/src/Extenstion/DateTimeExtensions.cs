/*
 * Extension methods that turn a DateTime into Persian-calendar text or packed integers and that
 * strip the time of day. Date parts come from PersianCalendar, and time parts come straight from
 * the DateTime.
 */
using System;
using System.Globalization;

namespace Zennenex.Utility.Extenstion
{
    public static class DateTimeExtensions
    {
        public static string ToLocalizedString(this DateTime input, string format)
        {
            int year = 0;
            int month = 0;
            int day = 0, hours, mins, secs;
            hours = input.Hour;
            mins = input.Minute;
            secs = input.Second;
            PersianCalendar persianCalendar = new PersianCalendar();
            year = persianCalendar.GetYear(input);
            month = persianCalendar.GetMonth(input);
            day = persianCalendar.GetDayOfMonth(input);
            // Tokens are replaced longest first, so "YYYY" is consumed before "YY", "MM" before
            // "M", and so on. Tokens are case-sensitive: "MM" is month and "mm" is minutes. For
            // year 1402, month 7 and day 5, "YYYY/MM/DD" gives "1402/07/05" and "YY/M/D" gives
            // "02/7/5".
            return format.Replace("YYYY", year.ToString("0###")).Replace("YY", (year % 100).ToString("0#")).Replace("MM", month.ToString("0#")).Replace("M", month.ToString("##")).Replace("DD", day.ToString("0#")).Replace("D", day.ToString("##")).Replace("hh", hours.ToString("0#")).Replace("h", hours.ToString("0")).Replace("mm", mins.ToString("0#")).Replace("m", mins.ToString("0")).Replace("ss", secs.ToString("0#")).Replace("s", secs.ToString(""));
        }

        public static int ToLocalizedIntegerDate(this DateTime input)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            PersianCalendar persianCalendar = new PersianCalendar();
            year = persianCalendar.GetYear(input);
            month = persianCalendar.GetMonth(input);
            day = persianCalendar.GetDayOfMonth(input);
            // Packs the Persian date as yyyymmdd, e.g. 1402, 7, 5 gives 14020705, so the integers
            // sort in date order.
            return year * 10000 + month * 100 + day;
        }

        public static int ToIntegerTime(this DateTime input)
        {
            // Packs the time as hhmmss, e.g. 13:05:09 gives 130509 and midnight gives 0.
            return input.Hour * 10000 + input.Minute * 100 + input.Second;
        }

        public static DateTime DatePart(this DateTime input)
        {
            // Keeps the Gregorian date at 00:00:00. This constructor sets Kind to Unspecified
            // whatever the input's Kind was.
            return new DateTime(input.Year, input.Month, input.Day, 0, 0, 0);
        }
    }
}
