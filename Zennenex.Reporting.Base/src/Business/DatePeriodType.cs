/*
 * Period granularities a report's date range can take, from daily to yearly.
 */
namespace Zennenex.Reporting.Base.Business
{
    public enum DatePeriodType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
}
