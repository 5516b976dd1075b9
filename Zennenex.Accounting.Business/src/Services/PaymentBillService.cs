/*
 * Payment bill service that adds one total over payment bills to the inherited operations. Every
 * argument is passed through to the repository unchanged.
 */
using System;
using AutoMapper;
using Zennenex.POS.Model;
using Zennenex.Accounting.Data;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.Infrastructure.Data;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Accounting.Data.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business.Services
{
    public class PaymentBillService : GenericEntityService<PaymentBill, IPaymentBillRepository>, IPaymentBillService
    {
        public PaymentBillService(IPaymentBillRepository repository)
            : base(repository)
        {

        }

        /// <summary>
        /// Each flag switches on its paired limit: hasDateLim with fromDate and toDate, hasUserLim
        /// with userId, hasMemberLim with memberId. Values paired with a false flag are still
        /// passed, and the repository computes the int result.
        /// </summary>
        public int GetTotalPaymentBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim, int userId, bool hasMemberLim, int memberId)
        {
            return _repository.GetTotalPaymentBill(hasDateLim, fromDate, toDate, hasUserLim, userId, hasMemberLim, memberId);
        }
    }
}
