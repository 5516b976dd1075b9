/*
 * Serves DiscountCardUsage records through the generic entity service. Every operation is
 * inherited and runs over the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class DiscountCardUsageService : GenericEntityService<DiscountCardUsage, IDiscountCardUsageRepository>, IDiscountCardUsageService
    {
        public DiscountCardUsageService(IDiscountCardUsageRepository repository)
            : base(repository)
        {
        }
    }
}
