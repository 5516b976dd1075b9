/*
 * Provides the DriverTrafficFacture service by specializing the generic entity service base with
 * its repository type, adding no logic of its own.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Services
{
    public class DriverTrafficFactureService : GenericEntityService<DriverTrafficFacture, IDriverTrafficFactureRepository>, IDriverTrafficFactureService
    {

        /// <summary>
        /// The injected repository is passed unchanged to the base constructor, and this class
        /// stores nothing itself.
        /// </summary>
        public DriverTrafficFactureService(IDriverTrafficFactureRepository repository) : base(repository)
        {
        }
    }
}
