using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Saloon.EntityModels;

namespace Zennenex.POS.Saloon.Data.Shared
{
    /// <summary>
    /// Repository for GarconTable entities. It adds nothing to the generic IEntityRepository
    /// members.
    /// </summary>
    public interface IGarconTableRepository : IEntityRepository<GarconTable>
    {
    }
}
