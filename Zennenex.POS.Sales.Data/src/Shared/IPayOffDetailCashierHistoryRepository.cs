using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    /// <summary>
    /// Declares no members; PayOffDetailCashierHistory operations come only from IEntityRepository.
    /// </summary>
    public interface IPayOffDetailCashierHistoryRepository : IEntityRepository<PayOffDetailCashierHistory>
    {
    }
}
