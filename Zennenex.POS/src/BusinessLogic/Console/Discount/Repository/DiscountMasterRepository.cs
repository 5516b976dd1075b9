/*
 * Repository exposing the discount stored-procedure operations, each of which passes straight to
 * the matching DiscountContext method. Every method takes the context from the inherited Context
 * property inside a using block, so that instance is disposed as soon as the call returns. Results
 * and exceptions pass through unchanged, with no logging here.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository;
using Zennenex.POS.Model.Discount.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Repository
{
    public class DiscountMasterRepository:GenericEntityRepository<DiscountMaster,DiscountContext>, IDiscountMasterRepository
    {
        /// <summary>
        /// The int is the procedure's scalar as converted by DiscountContext, and it becomes 0 when
        /// no result set comes back.
        /// </summary>
        public int CreateDiscountGroup(DiscountMaster entity)
        {
            using (var context =  Context)
            {
                return context.CreateDiscountGroup(entity);
            }
        }

        public Boolean EditDiscount(DiscountMaster entity)
        {
            using (var context = Context)
            {
                return context.EditDiscount(entity);
            }
        }

        public Boolean DeleteDiscountMaster(int discountMasterId)
        {
            using (var context = Context)
            {
                return context.DeleteDiscountMaster(discountMasterId);
            }
        }

        public List<DiscountMaster> GetDiscounts()
        {
            using (var context =Context)
            {
                return (context.GetDiscounts());
            }
        }

        public List<DiscountMaster> CalculationsMemberDiscount(int MemberId)
        {
            using (var context = Context)
            {
                return (context.CalculationsMemberDiscount(MemberId));
            }
        }
    }
}
