/*
 * Gives callers discount operations, mostly by passing calls to the IDiscountMasterService
 * resolved from Controller, logging any exception under a method-specific label and rethrowing it.
 * Member discount calculation fetches the member's discount masters from the service and wraps
 * each one in a BaseDiscountData tagged as a DiscountGroup source. It then passes the list to
 * DiscountSystem, and the list that CalculationsSelectDiscount returns is what the caller
 * receives. Callers can also build discounts that are not stored, through CreateBaseDiscountData,
 * and run the same selection on them with CalculationsBaseDiscountDataList.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.BusinessLogic.Console.Discount.Business.Functionality;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using Zennenex.POS.Model.Discount.EntityModels;
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using log4net;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using DiscountMasterEntity = Zennenex.POS.Model.Discount.EntityModels.DiscountMaster;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Business
{
    public class DiscountMaster
    {
        #region Logger
        /// <summary>
        /// Static field initializers run in textual order, so this must stay above Logger; the
        /// logger is bound once, and assigning this field later does not re-target it.
        /// </summary>
        public static string LogAppenderName = Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        #endregion

        /// <summary>
        /// Returns the service's integer result unchanged; failures are logged and then reach the
        /// caller as exceptions.
        /// </summary>
        public static int CreateDiscountGroup(DiscountMasterEntity entity)
        {
            try
            {
                return Controller.GetService<IDiscountMasterService>().CreateDiscountGroup(entity); ;
            }
            catch(Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.CreateDicountGroup", ex);
                // Rethrowing after logging means callers still see the failure; nothing here turns
                // an error into a return value.
                throw ex;
            }
        }

        public static List<DiscountMasterEntity> GetDiscounts()
        {
            try
            {
                return Controller.GetService<IDiscountMasterService>().GetDiscounts();
            }
            catch(Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.GetDiscounts", ex);
                throw ex;
            }
        }

        /// <summary>
        /// True when the service's GetSingle finds a record with IsActive true; a null result means
        /// no active discount exists. Unlike most of its siblings this is an instance method.
        /// </summary>
        public Boolean HasDiscountActive()
        {
            try
            {
                if (Controller.GetService<IDiscountMasterService>().GetSingle(s=>s.IsActive==true)==null)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.GetDiscounts", ex);
                throw ex;
            }
        }

        public static void EditDiscount(DiscountMasterEntity entity)
        {
            try
            {
                Controller.GetService<IDiscountMasterService>().EditDiscount(entity);
            }
            catch(Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.EditDiscount", ex);
                throw ex;
            }
        }

        /// <summary>
        /// The Boolean comes straight from the service; failures arrive as exceptions, not as
        /// false.
        /// </summary>
        public static Boolean DeleteDiscountMaster(int discountMasterId)
        {
            try
            {
              return Controller.GetService<IDiscountMasterService>().DeleteDiscountMaster(discountMasterId);
            }
            catch(Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.DeleteDiscountMaster", ex);
                throw ex;
            }
        }


        /// <summary>
        /// MemberId only selects which masters the service returns; invoiceTotalDiscountablePrice
        /// is used only by the selection step. Each wrapped entry gets DiscountType DiscountGroup,
        /// with HighPriority false, Priority 0 and IsSelected false left at their defaults. When
        /// the service returns an empty list, the empty list comes back and DiscountSystem is never
        /// built.
        /// </summary>
        public List<BaseDiscountData> CalculationsMemberDiscount(int MemberId,int invoiceTotalDiscountablePrice)
        {
            try
            {
                var discountMasterAll= 
                    Controller.GetService<IDiscountMasterService>().CalculationsMemberDiscount(MemberId);
                var baseDiscountDataList = new List<BaseDiscountData>();
                if (discountMasterAll.Count > 0)
                {
                    foreach (var item in discountMasterAll)
                    {
                        baseDiscountDataList.Add(new BaseDiscountData
                        {
                            DiscountMaster = item,
                            DiscountInfo = new DiscountInfo { DiscountType = DiscountSourceType.DiscountGroup }
                        });
                    }

                    // The selection result replaces the local list, so the caller gets
                    // DiscountSystem's output and not the freshly wrapped entries.
                    DiscountSystem discountSystem = new DiscountSystem(baseDiscountDataList);
                    baseDiscountDataList = discountSystem.CalculationsSelectDiscount(invoiceTotalDiscountablePrice);
                }
                return baseDiscountDataList;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.CalculationsMemberDiscount", ex);
                throw ex;
            }
        }



        /// <summary>
        /// Runs the same selection as CalculationsMemberDiscount on a list the caller built, for
        /// example from CreateBaseDiscountData. An empty list is returned as is, without selection.
        /// </summary>
        public List<BaseDiscountData> CalculationsBaseDiscountDataList(List<BaseDiscountData> baseDiscountDataList,
            int invoiceTotalDiscountablePrice)
        {
            try
            {

                if (baseDiscountDataList.Count > 0)
                {
                    DiscountSystem discountSystem = new DiscountSystem(baseDiscountDataList);
                    baseDiscountDataList = discountSystem.CalculationsSelectDiscount(invoiceTotalDiscountablePrice);
                }
                return baseDiscountDataList;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.CalculationsBaseDiscountDataList", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Returns true when at least one facture row has DiscountMasterId equal to discountId, and
        /// false when GetSingle finds none.
        /// </summary>
        public static Boolean IsExitDiscountInFactures(int discountId)
        {
            try
            {
                if (Controller
                    .GetService<IFactureService>()
                    .GetSingle(s => s.DiscountMasterId == discountId) == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.IsExitDiscountInFactures", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds an in-memory discount with no stored row: Id is left at its default, IsActive is
        /// true, and Price and Percent are taken as given. For example, (UserDiscount, "Staff",
        /// DiscountPercent: 10) yields Percent 10, Price null, DiscountType UserDiscount and
        /// HighPriority true.
        /// </summary>
        public BaseDiscountData CreateBaseDiscountData(DiscountSourceType discountSourceType, string DiscountName, int? DiscountPrice = null, int? DiscountPercent = null)
        {
            BaseDiscountData objBaseDiscountData = new BaseDiscountData();
            objBaseDiscountData.DiscountMaster = new DiscountMasterEntity { DiscountName = DiscountName, IsActive = true, Price = DiscountPrice, Percent = DiscountPercent };
            objBaseDiscountData.DiscountInfo = new DiscountInfo();

            // A source type with no case below, such as DiscountGroup, leaves DiscountType at the
            // enum's default value.
            switch (discountSourceType)
            {
                case DiscountSourceType.UserDiscount:
                    {
                        objBaseDiscountData.DiscountInfo.DiscountType = DiscountSourceType.UserDiscount;
                        // UserDiscount is the only source type that this method marks
                        // HighPriority.
                        objBaseDiscountData.DiscountInfo.HighPriority = true;
                        break;
                    }
                case DiscountSourceType.MemberDiscount:
                    {
                        objBaseDiscountData.DiscountInfo.DiscountType = DiscountSourceType.MemberDiscount;
                        break;
                    }
                // ChargeCustomer and TrustCustomer share one branch, which copies the argument
                // straight into DiscountType.
                case DiscountSourceType.ChargeCustomer:
                case DiscountSourceType.TrustCustomer:
                    {
                        objBaseDiscountData.DiscountInfo.DiscountType = discountSourceType;
                        break;
                    }
            }

            return objBaseDiscountData;
        }

    }
}
