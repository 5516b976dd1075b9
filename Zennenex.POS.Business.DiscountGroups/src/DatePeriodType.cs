/*
 * Provides a fixed list of five date period types, Ids 0 to 4, each with a Persian display name
 * that ToString returns.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Business
{
    public class DatePeriodType
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Builds a new list on each call, so a caller can change it without affecting other
        /// callers.
        /// </summary>
        public static List<DatePeriodType> GetDatePeriodTypes()
        {
            List<DatePeriodType> ret = new List<DatePeriodType>();
            ret.Add(new DatePeriodType() { Id = 0, Name = "ساعتی" });
            ret.Add(new DatePeriodType() { Id = 1, Name = "روزانه" });
            ret.Add(new DatePeriodType() { Id = 2, Name = "هفتگی" });
            ret.Add(new DatePeriodType() { Id = 3, Name = "ماهانه" });
            ret.Add(new DatePeriodType() { Id = 4, Name = "سالانه" });
            return ret;
        }
    }

    
}
