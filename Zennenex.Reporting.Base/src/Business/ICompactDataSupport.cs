/*
 * Lets a report return a compact form of its data as one entity set.
 */
using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.Base.Business
{
    public interface ICompactDataSupport<T> where T : EntitySetBase
    {
        T GetCompactData();
    }
}
