using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    /// <summary>
    /// Generic repository for the links between ware groups and wares; it declares no members of
    /// its own.
    /// </summary>
    public interface IWareGroupWareRepository : IEntityRepository<WareGroupWare>
    {
    }
}
