namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides summary data service
    /// </summary>
    public interface ISummaryDataSupport<T> where T : Zennenex.Reporting.Base.Model.EntityBase
    {
        /// <summary>
        /// Gets summary data
        /// </summary>
        /// <returns></returns>
        T GetSummaryData();
    }
}
