/*
 * Lets a report supply one chart's data together with its display name.
 */
using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.Base.Business
{
    public interface ISimpleChartSupport
    {
        Chart GetSimpleChartData();
        string GetSimpleChartName();
    }
}
