/*
 * Contract for financial year operations, adding a lookup of the currently active year.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Business.Shared
{
    public interface IFinancialYearService : IEntityService<FinancialYear>
    {
        FinancialYear GetActiveFinancialYear();
    }
}
