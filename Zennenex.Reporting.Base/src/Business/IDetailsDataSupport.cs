/*
 * Lets a report return its detail rows as a list of entity sets.
 */
using System.Collections.Generic;
using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.Base.Business
{
    public interface IDetailsDataSupport
    {        
        List<EntitySetBase> GetDetailsData();
    }
}
