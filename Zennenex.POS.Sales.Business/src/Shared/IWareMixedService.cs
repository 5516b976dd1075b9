using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    /// <summary>
    /// Declares no members; WareMixed comes from the LegacyInventory model namespace, not from
    /// Sales.
    /// </summary>
    public interface IWareMixedService : IEntityService<WareMixed>
    {
    }
}
