/*
 * Turns a DateTime into a Persian (Jalali) calendar date string "year/month/day". The long form
 * also appends the 24-hour time.
 */
using System;
using System.Globalization;
using Zennenex.Utility;

namespace Zennenex.POS.PrintController.UtilityClasses
{
    public static class DateTimeConverter
    {
        /// <summary>
        /// This is an extension method on DateTime, while getJalaliDateStr below must be called
        /// statically.
        /// </summary>
        public static string getJalaliLongDateStr(this DateTime inDate)
        {
            PersianCalendar pc = new PersianCalendar();

            int year = 0;
            int month = 0;
            int day = 0;

            year = pc.GetYear(inDate);
            month = pc.GetMonth(inDate);
            day = pc.GetDayOfMonth(inDate);

            // Month and day are not zero-padded: 20 March 2024 at 14:05 gives "1403/1/1 14:05".
            return year.ToString() + "/" + month.ToString() + "/" + day.ToString() + " " + inDate.ToString("HH:mm") ;
        }
        public static string getJalaliDateStr(DateTime inDate)
        {
            PersianCalendar pc = new PersianCalendar();

            int year = 0;
            int month = 0;
            int day = 0;

            year = pc.GetYear(inDate);
            month = pc.GetMonth(inDate);
            day = pc.GetDayOfMonth(inDate);

            // The date part is built the same way as above, without the time.
            return year.ToString() + "/" + month.ToString() + "/" + day.ToString();
        }
    }
}
