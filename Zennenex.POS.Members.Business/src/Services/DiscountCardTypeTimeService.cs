/*
 * Serves DiscountCardTypeTime records, the hourly windows of a card type, purely through inherited
 * generic operations over the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class DiscountCardTypeTimeService : GenericEntityService<DiscountCardTypeTime, IDiscountCardTypeTimeRepository>, IDiscountCardTypeTimeService
    {
        public DiscountCardTypeTimeService(IDiscountCardTypeTimeRepository repository)
            : base(repository)
        {
        }
    }
}
