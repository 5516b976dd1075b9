/*
 * Names the period lengths, daily to yearly, a date range can use.
 */
namespace Zennenex.Reporting.Base.Logic
{
    public enum DatePeriodType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly,
    }
}
