/*
 * Adds an OnlineTime extension that names its day of week through DateHelper; a null DayOfWeek
 * makes .Value throw.
 */
using System;
using Zennenex.POS.Online.Core.Helpers;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro
{
    public static class Extensions
    {
        public static string GetDayOfWeekString(this OnlineTime onlineTime)
        {
            return DateHelper.GetDayOfWeekString(onlineTime.DayOfWeek.Value);
        }
    }
}
