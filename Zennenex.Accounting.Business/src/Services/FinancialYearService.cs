/*
 * Financial year service that adds a lookup of the active year to the inherited generic operations
 * on the financial year repository.
 */
using AutoMapper;
using Zennenex.POS.Model;
using Zennenex.Accounting.Data;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.Infrastructure.Data;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Accounting.Data.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business.Services
{
    public class FinancialYearService : GenericEntityService<FinancialYear, IFinancialYearRepository>, IFinancialYearService
    {
        public FinancialYearService(IFinancialYearRepository repository)
            : base(repository)
        {

        }

        public FinancialYear GetActiveFinancialYear()
        {
            // Relies on at most one year having IsActive set. The result when no year, or more
            // than one, is active depends on the repository's GetSingle.
            return _repository.GetSingle(f => f.IsActive);
        }
    }
}
