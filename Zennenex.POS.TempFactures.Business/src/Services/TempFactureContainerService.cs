/*
 * Offers the generic entity operations for temp facture containers behind their service interface,
 * handing the injected repository to the generic base.
 */
namespace Zennenex.POS.TempFactures.Business.Services
{
    using Data.Shared;
    using Infrastructure.BusinessLogic;
    using Model;
    using Shared;


    internal class TempFactureContainerService : GenericEntityService<TempFactureContainer, ITempFactureContainerRepository>,
        ITempFactureContainerService
    {
        public TempFactureContainerService(ITempFactureContainerRepository repository)
            : base(repository)
        {
        }
    }
}
