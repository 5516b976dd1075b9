using System;
using System.Globalization;

namespace Zennenex.POS.Online.Core.Helpers
{
    public static class DateHelper
    {
        /// <summary>
        /// The day's name in the current culture; 0 is Sunday, as System.DayOfWeek counts.
        /// </summary>
        public static string GetDayOfWeekString(byte dayOfWeek)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetDayName((DayOfWeek)dayOfWeek);
        }
    }
}
