/*
 * Repository contract for messages, adding a bulk delete done by a stored procedure to the generic
 * operations.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Data.Shared
{
    public interface IControlCenterMessageRepository : IEntityRepository<ControlCenterMessage>
    {
        void DeleteControlCenterMessage();
    }
}
