/*
 * SQL Server repository for servers, using only the generic operations through
 * ControlCenterContext.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Data.SqlServer
{
    public class ControlCenterServerRepository
        : GenericEntityRepository<ControlCenterServer, ControlCenterContext>,
        IControlCenterServerRepository
    {
    }
}
