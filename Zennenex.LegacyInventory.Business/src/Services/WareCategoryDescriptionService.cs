/*
 * Entity service for WareCategoryDescription records with no members of its own; its repository
 * goes straight to the generic base constructor, which provides the operations.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareCategoryDescriptionService : GenericEntityService<WareCategoryDescription, IWareCategoryDescriptionRepository>, IWareCategoryDescriptionService
    {
        public WareCategoryDescriptionService(IWareCategoryDescriptionRepository repository)
            : base(repository)
        {
        }
    }
}
