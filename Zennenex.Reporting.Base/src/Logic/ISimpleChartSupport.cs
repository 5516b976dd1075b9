namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides chart data service
    /// </summary>
    public interface ISimpleChartSupport
    {
        /// <summary>
        /// Gets chart data
        /// </summary>
        Zennenex.Reporting.Base.Model.Chart GetSimpleChartData();

        /// <summary>
        /// Gets chart name
        /// </summary>
        /// <returns></returns>
        string GetSimpleChartName();
    }
}
