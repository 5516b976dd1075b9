using System;

namespace RenleZo.Client.Model
{
    /// <summary>
    /// The rule a discount code belongs to: its valid days and daily hours, its value and the
    /// order limits DiscountCalculator applies.
    /// </summary>
    public class DiscountGroup
    {
        public long Id { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public int Value { get; set; }
        public int MinOrderDiscountValid { get; set; }
        public int MaxOrderDiscountValid { get; set; }
    }
}
