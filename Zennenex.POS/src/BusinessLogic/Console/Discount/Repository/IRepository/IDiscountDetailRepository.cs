using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Discount.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository
{
    /// <summary>
    /// Repository contract for discount details: the generic entity members only.
    /// </summary>
    public interface IDiscountDetailRepository : IEntityRepository<DiscountDetail>
    {
    }
}
