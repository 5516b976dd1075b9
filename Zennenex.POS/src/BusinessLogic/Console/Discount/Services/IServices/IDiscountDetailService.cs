using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Discount.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices
{
    /// <summary>
    /// Service-level counterpart of IDiscountDetailRepository.
    /// </summary>
    public interface IDiscountDetailService : IEntityService<DiscountDetail>
    {
    }
}
