/*
 * Serves discount groups (DiscountMaster) by passing each call straight to the
 * IDiscountMasterRepository that the generic base service holds as _repository. Results, whether
 * ids, lists or success flags, come back from the repository unchanged. The one rule of its own is
 * in CalculationsMemberDiscount, which answers member id 1 with an empty list without querying. A
 * detail service is taken in the constructor and kept in a field.
 */
using log4net;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using Zennenex.POS.Model.Discount.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Services
{
    public class DiscountMasterService : GenericEntityService<DiscountMaster, IDiscountMasterRepository>, IDiscountMasterService
    {
        private IDiscountDetailService _DiscountDetailService;
        /// <summary>
        /// The detail service comes from the DI kernel, which binds it to DiscountDetailService,
        /// and it is kept for the life of this service.
        /// </summary>
        public DiscountMasterService(IDiscountMasterRepository repository, IDiscountDetailService DiscountDetail) : base(repository)
        {
            _DiscountDetailService = DiscountDetail;
        }

        #region LogAppender
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        #endregion

        public int CreateDiscountGroup(DiscountMaster entity)
        {
            try
            {

                return _repository.CreateDiscountGroup(entity);

            }
            catch (Exception ex)
            {
                // Each catch logs with a tag that names the failing method and rethrows the same
                // exception object, so callers still see the repository's exception type.
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Services.CreateDiscountGroup", ex);
                throw ex;
            }
        }

        public List<DiscountMaster> GetDiscounts()
        {
            try
            {

                return _repository.GetDiscounts();
                
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Services.GetDiscounts", ex);
              
                throw ex;
            }
        }

        public bool EditDiscount(DiscountMaster entity)
        {
            try
            {
                return _repository.EditDiscount(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Services.EditDiscount", ex);
                throw ex;
            }
        }

        public bool DeleteDiscountMaster(int discountMasterId)
        {
            try
            {
                return _repository.DeleteDiscountMaster(discountMasterId);

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Services.DeleteDiscountMaster", ex);

                throw ex;
            }
        }

        public List<DiscountMaster> CalculationsMemberDiscount(int MemberId)
        {
            try
            {
                // Member id 1 gets an empty list at once, so the repository is never asked to
                // calculate for it. Any other id, including zero or a negative, goes straight
                // through.
                if (MemberId == 1)
                {
                    return new List<DiscountMaster>();
                }
                return _repository.CalculationsMemberDiscount(MemberId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Services.CalculationsMemberDiscount", ex);
                throw ex;
            }
        }
    }
}
