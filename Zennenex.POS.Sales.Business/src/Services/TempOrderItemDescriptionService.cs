/*
 * Service for TempOrderItemDescription entities built on GenericEntityService, adding nothing
 * beyond a constructor that hands the injected repository to the base class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class TempOrderItemDescriptionService : GenericEntityService<TempOrderItemDescription, ITempOrderItemDescriptionRepository>, ITempOrderItemDescriptionService
    {
        public TempOrderItemDescriptionService(ITempOrderItemDescriptionRepository repository) : base(repository) { }
    }
}
