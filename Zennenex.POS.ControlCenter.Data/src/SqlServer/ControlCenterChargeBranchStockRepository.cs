/*
 * SQL Server repository for charge branch stocks, using only the generic operations run through
 * ControlCenterContext.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
namespace Zennenex.POS.ControlCenter.Data.SqlServer
{
    public class ControlCenterChargeBranchStockRepository
        : GenericEntityRepository<ControlCenterChargeBranchStock, ControlCenterContext>,
        IControlCenterChargeBranchStockRepository
    {
    }
}
