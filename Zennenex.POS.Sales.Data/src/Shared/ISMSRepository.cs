/*
 * Repository contract for SMS entities with nothing beyond the generic members.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.SMS;
using Zennenex.POS.Model.SMS.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface ISMSRepository : IEntityRepository<SMS>
    {
    }
}
