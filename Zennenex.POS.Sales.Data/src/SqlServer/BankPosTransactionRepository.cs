/*
 * Repository for BankPosTransaction entities over SalesContext; it adds no members and inherits
 * all behaviour from GenericEntityRepository.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class BankPosTransactionRepository:GenericEntityRepository<BankPosTransaction,SalesContext>, IBankPosTransactionRepository
    {
    }
}
