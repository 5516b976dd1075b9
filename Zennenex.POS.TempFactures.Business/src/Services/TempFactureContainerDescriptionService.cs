/*
 * Offers the generic entity operations for temp facture container descriptions behind their
 * service interface.
 */
namespace Zennenex.POS.TempFactures.Business.Services
{
    using Data.Shared;
    using Infrastructure.BusinessLogic;
    using Model;
    using Shared;

    internal class TempFactureContainerDescriptionService :
        GenericEntityService<TempFactureContainerDescription, ITempFactureContainerDescriptionRepository>,
        ITempFactureContainerDescriptionService
    {
        /// <summary>
        /// The repository is passed straight to the generic base, and this class adds no members of
        /// its own.
        /// </summary>
        public TempFactureContainerDescriptionService(ITempFactureContainerDescriptionRepository repository)
            : base(repository)
        {
        }
    }
}
