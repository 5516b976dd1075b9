/*
 * Turns a DateTime into a Persian (Jalali) calendar date string through PersianCalendar. One
 * method appends the 24-hour time and the other leaves it out. Dates before PersianCalendar's
 * minimum supported date make its getters throw ArgumentOutOfRangeException.
 */
using System;
using System.Globalization;

namespace Zennenex.POS.PrintController.Accounting.UtilityClasses
{
   public class DateTimeConverter
    {
       public static string getJalaliLongDateStr(DateTime inDate)
        {
            PersianCalendar pc = new PersianCalendar();

            int intJalaliYear = 0;
            int intJalaliMonth = 0;
            int intJalaliDay = 0;

            intJalaliYear = pc.GetYear(inDate);
            intJalaliMonth = pc.GetMonth(inDate);
            intJalaliDay = pc.GetDayOfMonth(inDate);

            // Year, month and day are not zero-padded. For example, 2021-03-21 14:05 gives
            // "1400/1/1 14:05".
            return intJalaliYear.ToString() + "/" + intJalaliMonth.ToString() + "/" + intJalaliDay.ToString() + " " + inDate.ToString("HH:mm");

        }

       public static string getJalaliDateStr(DateTime inDate)
       {
           PersianCalendar pc = new PersianCalendar();

           int intJalaliYear = 0;
           int intJalaliMonth = 0;
           int intJalaliDay = 0;

           intJalaliYear = pc.GetYear(inDate);
           intJalaliMonth = pc.GetMonth(inDate);
           intJalaliDay = pc.GetDayOfMonth(inDate);

           // Same format as the long version, without the time.
           return intJalaliYear.ToString() + "/" + intJalaliMonth.ToString() + "/" + intJalaliDay.ToString();

       }
    }
}
