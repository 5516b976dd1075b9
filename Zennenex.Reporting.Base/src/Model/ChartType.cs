namespace Zennenex.Reporting.Base.Model
{
    /// <summary>
    /// Indicates the type of chart
    /// </summary>
    public enum ChartType
    {
        /// <summary>
        /// Linear chart
        /// </summary>
        Linear
    }
}
