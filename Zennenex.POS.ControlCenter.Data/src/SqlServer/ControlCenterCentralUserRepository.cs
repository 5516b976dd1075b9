/*
 * SQL Server repository for central users, using only the generic operations run through
 * ControlCenterContext.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Data.SqlServer
{
    public class ControlCenterCentralUserRepository
        : GenericEntityRepository<ControlCenterCentralUser, ControlCenterContext>,
        IControlCenterCentralUserRepository
    {
    }
}
