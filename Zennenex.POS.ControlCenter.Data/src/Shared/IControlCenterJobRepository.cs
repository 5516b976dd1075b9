/*
 * Repository contract for jobs, adding the stored-procedure lookup to the generic entity
 * operations.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.Model.ControlCenter.EntityModels;
namespace Zennenex.POS.ControlCenter.Data.Shared
{
    public interface IControlCenterJobRepository : IEntityRepository<ControlCenterJob>
    {
        int GetCustumerClubMessageIds();
    }
}
