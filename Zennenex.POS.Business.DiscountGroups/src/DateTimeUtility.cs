/*
 * Computes the midnight start of a period. Day and week starts use the Gregorian date, while month
 * and year starts and the current month key come from PersianCalendar.
 */
using System;
using System.Globalization;

namespace Zennenex.POS.Business
{
    public class DateTimeUtility
    {
        public static DateTime GetStartDateOfDay(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
        }
        public static DateTime GetStartDateOfWeek(DateTime date)
        {
            // DayOfWeek runs from Sunday as 0 to Saturday as 6, so weeks start on Saturday. For
            // Friday, (5+1)%7 = 6, so the date steps back six days; for Saturday the result is 0
            // and the date stays.
            DateTime result = date.AddDays(-((int)date.DayOfWeek + 1) % 7);
            return new DateTime(result.Year, result.Month, result.Day, 0, 0, 0);
        }
        public static DateTime GetStartDateOfMonth(DateTime date)
        {
            int year = 0;
            int month = 0;
            PersianCalendar cal = new PersianCalendar();
            year = cal.GetYear(date);
            month = cal.GetMonth(date);
            return cal.ToDateTime(year, month, 1,0,0,0,0);
        }
        public static DateTime GetStartDateOfYear(DateTime date)
        {
            int year = 0;
            PersianCalendar cal = new PersianCalendar();
            year = cal.GetYear(date);
            return cal.ToDateTime(year, 1, 1,0,0,0,0);
        }
        public static int GetCurrentMonth()
        {
            PersianCalendar cal = new PersianCalendar();
            int year = 0;
            int month = 0;
            year= cal.GetYear(DateTime.Now);
            month = cal.GetMonth(DateTime.Now);
            // Packs the Persian year and month into one integer, for example year 1402 and month 5
            // give 140205.
            return year * 100 + month;
        }
    }
}
