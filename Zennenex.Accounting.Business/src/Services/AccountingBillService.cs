/*
 * Accounting bill service that numbers each new bill within its financial year and trims the bill
 * date before saving. All other operations are inherited unchanged.
 */
using System;
using AutoMapper;
using System.Linq;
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
    public class AccountingBillService : GenericEntityService<AccountingBill, IAccountingBillRepository>, IAccountingBillService
    {
        public AccountingBillService(IAccountingBillRepository repository)
            : base(repository)
        {

        }

        public override AccountingBill Add(AccountingBill entity)
        {
            // Counts bills already stored for the same financial year; if that year holds 4 bills,
            // the new bill gets serial number 5.
            int c = _repository.GetAll().Where(ab => ab.FinancialYearId == entity.FinancialYearId).Count();
            entity.SerialNumber = c + 1;
            // Rebuilds the date from year down to second, which drops milliseconds and smaller
            // ticks and leaves Kind as Unspecified. Date must have a value, or .Value throws
            // InvalidOperationException before anything is saved.
            entity.Date = new DateTime(entity.Date.Value.Year, entity.Date.Value.Month, entity.Date.Value.Day, entity.Date.Value.Hour, entity.Date.Value.Minute, entity.Date.Value.Second);
            return base.Add(entity);
        }
    }
}
