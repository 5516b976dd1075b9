namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides supports for comparative charts
    /// </summary>
    public interface IComparativeChartSupport
    {
        /// <summary>
        /// Gets comparative chart data
        /// </summary>
        Zennenex.Reporting.Base.Model.Chart GetComarativeChartData();
        
        /// <summary>
        /// Gets comparative chart name
        /// </summary>
        /// <returns></returns>
        string GetComparativeChartName();
        
        /// <summary>
        /// Gets current period name to be shown
        /// </summary>
        /// <returns></returns>
        string GetCurrentPeriodName();
        
        /// <summary>
        /// Gets previous period name to be shown
        /// </summary>
        /// <returns></returns>
        string GetPreviousPeriodName();
    }
}
