/*
 * Generic entity service for FactureSourceType records. It adds nothing to its base class and only
 * passes its repository to the base constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FactureSourceTypeService : GenericEntityService<FactureSourceType, IFactureSourceTypeRepository>, IFactureSourceTypeService
    {
        public FactureSourceTypeService(IFactureSourceTypeRepository repository) : base(repository)
        {
        }
    }
}
