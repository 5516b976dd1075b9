/*
 * Lets a report supply chart data comparing a current period with a previous one, plus the chart's
 * and both periods' names.
 */
using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.Base.Business
{
    public interface IComparativeChartSupport
    {
        Chart GetComarativeChartData();
        string GetComparativeChartName();
        string GetCurrentPeriodName();
        string GetPreviousPeriodName();
    }
}
