/*
 * Declares data access for DiscountMaster on top of the generic entity repository: create a
 * discount group, edit, list, compute member discounts and delete by id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Discount.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository
{
    public interface IDiscountMasterRepository : IEntityRepository<DiscountMaster>
    {
        #region Query


       int CreateDiscountGroup(DiscountMaster entity);
        bool EditDiscount(DiscountMaster entity);
        List<DiscountMaster> GetDiscounts();
        List<DiscountMaster> CalculationsMemberDiscount(int MemberId);
        #endregion Query

        #region Save

        bool DeleteDiscountMaster(int discountMasterId);
   

        #endregion Save
    }
}
