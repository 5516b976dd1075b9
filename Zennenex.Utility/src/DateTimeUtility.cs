/*
 * Builds DateTime boundaries for ranges. It gives the start and end of today in local time,
 * optionally shifted by an offset, and the first and last moment of a Persian calendar month. It
 * also decodes DateTime values from integers packed as yyyyMMdd (Persian) and HHmmss.
 */
using System;
using System.Globalization;

namespace Zennenex.Utility
{
    public class DateTimeUtility
    {
        public static DateTime GetTodayStartDate()
        {
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        }

        public static DateTime GetTodayStartDate(TimeSpan offset)
        {
            DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // An offset of 6 hours gives 06:00 today; GetTodayEndDate with the same offset gives
            // 06:00 tomorrow as the matching end.
            date = date.Add(offset);
            return date;
        }

        public static DateTime GetTodayEndDate()
        {
            DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // The end is the next day's midnight, not the last moment of today.
            return date.AddDays(1);
        }

        public static DateTime GetTodayEndDate(TimeSpan offset)
        {
            DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            date = date.AddDays(1);
            return date.Add(offset);
        }

        /// <summary>
        /// Gets the month start date.
        /// </summary>
        /// <param name="persianYear">The persian year.</param>
        /// <param name="persianMonth">The persian month.</param>
        /// <returns></returns>
        public static DateTime GetMonthStartDate(int persianYear, int persianMonth)
        {
            // Returns the Gregorian DateTime at midnight on day 1 of that Persian month;
            // PersianCalendar throws for a year or month out of range.
            return new PersianCalendar().ToDateTime(persianYear, persianMonth, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Gets the month end date.
        /// </summary>
        /// <param name="persianYear">The persian year.</param>
        /// <param name="persianMonth">The persian month.</param>
        /// <returns></returns>
        public static DateTime GetMonthEndDate(int persianYear, int persianMonth)
        {
            // Moves to the first day of the next Persian month and rolls month 12 over to month 1
            // of the next year. It then steps back one millisecond, so for 1402/12 the result is
            // 1403/01/01 minus 1 ms. This end is inclusive, unlike GetTodayEndDate.
            if (persianMonth == 12)
            {
                persianYear++;
                persianMonth = 1;
            }
            else
            {
                persianMonth++;
            }
            return GetMonthStartDate(persianYear, persianMonth).AddMilliseconds(-1);
        }

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <param name="persianDate">The persian date.</param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static DateTime? GetDate(int persianDate)
        {
            // Example: 14020315 gives year 1402, month 3 and day 15.
            int year = persianDate / 10000;
            int month = persianDate / 100 % 100;
            int day = persianDate % 100;
            PersianCalendar calendar = new PersianCalendar();
            try
            {
                return calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
            }
            catch
            {
                // Any invalid part, such as month 13 or day 32, is rethrown as a plain Exception
                // that carries the input; the method either returns a value or throws, and never
                // returns null.
                throw new Exception(string.Format("Invalid Persian Date Format. Input={0}", persianDate));
            }
        }
        public static DateTime GetTime(int time)
        {
            // Example: 143005 gives 14:30:05. The date part is fixed, so only the time of day
            // carries the input. An hour above 23, or a minute or second above 59, makes the
            // constructor throw.
            int hour = time / 10000;
            int minute = time / 100 % 100;
            int second = time % 100;
            return new DateTime(2000, 1, 1, hour, minute, second);
        }
    }
}
