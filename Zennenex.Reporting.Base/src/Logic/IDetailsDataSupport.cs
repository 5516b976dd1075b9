using System.Collections.Generic;

namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides details data service
    /// </summary>
    public interface IDetailsDataSupport
    {        
        /// <summary>
        /// Gets list of entity sets
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.List<Zennenex.Reporting.Base.Model.EntitySetBase> GetDetailsData();
    }
}
