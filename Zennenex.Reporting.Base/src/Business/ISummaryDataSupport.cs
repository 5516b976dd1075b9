/*
 * Lets a report return a single summary entity of a chosen type.
 */
using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.Base.Business
{
    public interface ISummaryDataSupport<T> where T : EntityBase
    {        
        T GetSummaryData();
    }
}
