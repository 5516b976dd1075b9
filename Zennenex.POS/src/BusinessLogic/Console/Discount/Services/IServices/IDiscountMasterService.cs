/*
 * Service contract for DiscountMaster over the generic entity service, whose five members match
 * IDiscountMasterRepository one to one in name and signature.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Discount.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices
{
    public interface IDiscountMasterService : IEntityService<DiscountMaster>
    {
         int CreateDiscountGroup(DiscountMaster entity);
    
        bool EditDiscount(DiscountMaster entity);
     
        List<DiscountMaster> GetDiscounts();
     
        List<DiscountMaster> CalculationsMemberDiscount(int MemberId);
        bool DeleteDiscountMaster(int discountMasterId);
       

    }
}
