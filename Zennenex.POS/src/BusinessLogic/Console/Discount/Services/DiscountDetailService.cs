/*
 * Exposes DiscountDetail through the generic entity service with no extra logic, passing its
 * repository straight to the base class. DiscountMasterService receives it through its
 * constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using Zennenex.POS.Model.Discount.EntityModels;
using System;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Services
{
    public class DiscountDetailService : GenericEntityService<DiscountDetail, IDiscountDetailRepository>, IDiscountDetailService
    {
        public DiscountDetailService(IDiscountDetailRepository repository) : base(repository)
        {
        }
    }
}
