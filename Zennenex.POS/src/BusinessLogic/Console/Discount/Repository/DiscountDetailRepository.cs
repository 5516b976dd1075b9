/*
 * Gives DiscountDetail entities the generic repository's data access over DiscountContext and adds
 * nothing of its own.
 */
using Zennenex.Infrastructure.Setting;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository;
using Zennenex.POS.Model.Discount.EntityModels;
using System;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Repository
{
    public class DiscountDetailRepository : GenericEntityRepository<DiscountDetail, DiscountContext>, IDiscountDetailRepository
    {

    }
}
