namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides compact data service
    /// </summary>
    public interface ICompactDataSupport<T> where T : Zennenex.Reporting.Base.Model.EntitySetBase
    {
        /// <summary>
        /// Gets compact data
        /// </summary>
        /// <returns></returns>
        T GetCompactData();
    }
}
