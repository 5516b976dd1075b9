/*
 * Repository for MerchandBankPos entities over SalesContext; it adds no members and relies on
 * GenericEntityRepository.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class MerchandBankPosRepository : GenericEntityRepository<MerchandBankPos,SalesContext>, IMerchandBankPosRepository
    {
    }
}
