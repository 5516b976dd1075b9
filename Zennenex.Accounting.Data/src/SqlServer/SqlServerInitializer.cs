/*
 * Binds the accounting repository interfaces to their SQL Server implementations in the DI kernel,
 * after which the data layer can be exercised with a single query. CreateContext resolves
 * IAccountRepository, which Initialize binds, so Initialize needs to run first.
 */
using Zennenex.Accounting.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.Accounting.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            // The result is discarded; the call only runs one query through a resolved account
            // repository, so configuration or connection failures surface here rather than on a
            // later call.
            Controller.GetService<IAccountRepository>().GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            // Eleven bindings follow, one per repository, and any interface left out of this
            // method is not bound to these classes by it.
            DIContainer.Current.Kernel.Bind<IAccountingBillRepository>().To<AccountingBillRepository>();
            DIContainer.Current.Kernel.Bind<IAccountRepository>().To<AccountRepository>();
            DIContainer.Current.Kernel.Bind<IAccountTypeRepository>().To<AccountTypeRepository>();
            DIContainer.Current.Kernel.Bind<IArticleRepository>().To<ArticleRepository>();
            DIContainer.Current.Kernel.Bind<IFinancialYearRepository>().To<FinancialYearRepository>();
            DIContainer.Current.Kernel.Bind<IFullInfoAccountRepository>().To<FullInfoAccountRepository>();
            DIContainer.Current.Kernel.Bind<ICheckStatusRepository>().To<CheckStatusRepository>();
            DIContainer.Current.Kernel.Bind<IReceiptBillRepository>().To<ReceiptBillRepository>();
            DIContainer.Current.Kernel.Bind<IIncomingCheckRepository>().To<IncomingCheckRepository>();
            DIContainer.Current.Kernel.Bind<IPaymentBillRepository>().To<PaymentBillRepository>();
            DIContainer.Current.Kernel.Bind<IOutGoingCheckRepository>().To<OutGoingCheckRepository>();
        }
    }
}
