/*
 * Registers the accounting services with the shared Ninject kernel and sets up AutoMapper maps for
 * accounts. A caller that resolves one of the service interfaces gets the matching concrete class,
 * with its repositories injected through the constructor. Service binding and map setup are two
 * separate overridden hooks.
 */
using Ninject;
using AutoMapper;
using Zennenex.POS.Model;
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.Accounting.Business.Services;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            // Bindings use Ninject's default transient scope, so each resolve builds a new service
            // instance.
            DIContainer.Current.Kernel.Bind<IAccountingBillService>().To<AccountingBillService>();
            DIContainer.Current.Kernel.Bind<IAccountService>().To<AccountService>();
            DIContainer.Current.Kernel.Bind<IAccountTypeService>().To<AccountTypeService>();
            DIContainer.Current.Kernel.Bind<IArticleService>().To<ArticleService>();
            DIContainer.Current.Kernel.Bind<IFinancialYearService>().To<FinancialYearService>();
            DIContainer.Current.Kernel.Bind<ICheckStatusService>().To<CheckStatusService>();
            DIContainer.Current.Kernel.Bind<IReceiptBillService>().To<ReceiptBillService>();
            DIContainer.Current.Kernel.Bind<IIncomingCheckService>().To<IncomingCheckService>();
            DIContainer.Current.Kernel.Bind<IPaymentBillService>().To<PaymentBillService>();
            DIContainer.Current.Kernel.Bind<IOutGoingCheckService>().To<OutGoingCheckService>();
        }

        protected override void InitializeMappers()
        {
            // Both directions are mapped because AutoMapper needs a separate map for each: Account
            // to AccountDto for reads, and AccountDto back to Account for writes.
            Mapper.CreateMap<Account, AccountDto>();
            Mapper.CreateMap<AccountDto, Account>();
        }

        protected override void InitializeEntityNames()
        {
        }
    }
}
