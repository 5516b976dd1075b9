namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides generic implementation of ReportController
    /// </summary>
    public abstract class ReportControllerBase<T> where T : FilterCollectionBase
    {
        #region Abstract Properties

        /// <summary>
        /// When overridden, gets the filter collection
        /// </summary>
        public abstract T Filters { get; }

        /// <summary>
        /// When overridden, gets the report name
        /// </summary>
        public abstract string ReportName { get; }

        #endregion
    }
}
