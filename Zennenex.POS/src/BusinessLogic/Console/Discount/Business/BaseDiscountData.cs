/*
 * Pairs a stored or ad hoc discount record with its selection metadata; lists of these go into and
 * come out of discount selection.
 */
using Zennenex.POS.Model.Discount.EntityModels;
using System;
using DiscountMasterEntity = Zennenex.POS.Model.Discount.EntityModels.DiscountMaster;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Business
{
    public class BaseDiscountData
    {
        public DiscountMasterEntity DiscountMaster { get; set; }

        public DiscountInfo DiscountInfo { get; set; }

    }
}
