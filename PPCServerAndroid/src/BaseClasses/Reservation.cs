/*
 * Serializable reservation record whose date and time are held only as preformatted
 * Persian-calendar text. SetDateTime turns a DateTime into that text, and the class keeps no
 * DateTime of its own.
 */
using System;
using System.Runtime.Serialization;

namespace PPCServerAndroid.BaseClasses
{
    [DataContract]
    public class Reservation
    {
        public Reservation()
        {
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string ReserverName { get; set; }

        [DataMember]
        public string ReserveDateTimePersian { get; set; }

        [DataMember]
        public string GuestNumber { get; set; }

        public void SetDateTime(DateTime reserveDateTime)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            int year = 0;
            int month = 0;
            int day = 0;

            // The time-of-day parts are taken straight from the DateTime, and only the date parts
            // go through the Persian calendar.
            int hour = reserveDateTime.Hour;
            int minute = reserveDateTime.Minute;
            int second = reserveDateTime.Second;

            // Two spaces separate the date part from the time part in the result.
            string dateTimePat = "YYYY/MM/DD  hh:mm:ss";

            year = pc.GetYear(reserveDateTime);
            month = pc.GetMonth(reserveDateTime);
            day = pc.GetDayOfMonth(reserveDateTime);

            // Each token is replaced by a zero-padded value, so Persian year 1402, month 7 and day
            // 5 at 9:03:07 give "1402/07/05  09:03:07". The single-letter replacements match
            // nothing here, because by then the longer tokens have already become digits.
            ReserveDateTimePersian = dateTimePat.Replace("YYYY", year.ToString("0###")).Replace("YY", (year % 100).ToString("0#"))
                                     .Replace("MM", month.ToString("0#")).Replace("M", month.ToString("##"))
                                     .Replace("DD", day.ToString("0#")).Replace("D", day.ToString("##"))
                                     .Replace("hh", hour.ToString("0#")).Replace("h", hour.ToString("0"))
                                     .Replace("mm", minute.ToString("0#")).Replace("m", minute.ToString("0"))
                                     .Replace("ss", second.ToString("0#")).Replace("s", second.ToString(""));
        }
    }
}
