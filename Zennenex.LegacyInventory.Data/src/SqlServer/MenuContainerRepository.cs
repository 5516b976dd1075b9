/*
 * Gives MenuContainer entities the inherited generic repository behavior over
 * LegacyInventoryContext and adds no members of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
 
namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class MenuContainerRepository : GenericEntityRepository<MenuContainer, LegacyInventoryContext>, IMenuContainerRepository
    {
    }
}
