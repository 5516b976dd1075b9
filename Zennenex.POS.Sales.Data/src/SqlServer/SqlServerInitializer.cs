/*
 * Registers the SQL Server repository classes of the sales data layer with the
 * dependency-injection kernel and warms up the data access. Initialize maps each repository
 * interface to its concrete class through DIContainer.Current.Kernel. CreateContext then resolves
 * IBankPosRepository through Controller.GetService and runs one query. Initialize binds
 * IBankPosRepository, which CreateContext resolves, so running Initialize first supplies that
 * mapping. Adding a repository to the sales layer means adding its Bind line in Initialize, or
 * requests for its interface get no mapping from this class.
 */
using System.Data.Entity;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        /// <summary>
        /// Looks up the BankPos row with Id 1 and throws the result away. Only the act of running a
        /// query through the repository's context matters here, not the entity returned.
        /// </summary>
        public void CreateContext()
        {
            Controller.GetService<IBankPosRepository>().GetSingle(a => a.Id == 1);
        }

        /// <summary>
        /// Each Bind tells the kernel which concrete class to build when the interface is
        /// requested. No scope is set on any binding, so each one uses the kernel's default
        /// lifetime. Order within this method has no effect, because each line maps a distinct
        /// interface.
        /// </summary>
        public void Initialize()
        {
            // Bank POS group: POS records, QR code notifications, MerchandBankPos, POS
            // transactions and company cards.
            DIContainer.Current.Kernel.Bind<IBankPosRepository>().To<BankPosRepository>();
            DIContainer.Current.Kernel.Bind<IQrCodeNotificationRepository>().To<QrCodeNotificationRepository>();

            DIContainer.Current.Kernel.Bind<IMerchandBankPosRepository>().To<MerchandBankPosRepository>();
            DIContainer.Current.Kernel.Bind<IBankPosTransactionRepository>().To<BankPosTransactionRepository>();

            DIContainer.Current.Kernel.Bind<ICompanyCardRepository>().To<CompanyCardRepository>();


            // Facture group: containers, their descriptions, previous-version snapshots of both,
            // source types, plus the inbound phone call, saloon view and credit card repositories.
            DIContainer.Current.Kernel.Bind<IFactureContainerDescriptionRepository>().To<FactureContainerDescriptionRepository>();
            DIContainer.Current.Kernel.Bind<IFactureContainerPreviousVersionRepository>().To<FactureContainerPreviousVersionRepository>();
            DIContainer.Current.Kernel.Bind<IFactureContainerPreviousVersionDescriptionRepository>().To<FactureContainerPreviousVersionDescriptionRepository>();
            DIContainer.Current.Kernel.Bind<IInboundPhoneCallsRepository>().To<InboundPhoneCallsRepository>();
            DIContainer.Current.Kernel.Bind<IFactureContainerRepository>().To<FactureContainerRepository>();
            DIContainer.Current.Kernel.Bind<IFacturePreviousVersionRepository>().To<FacturePreviousVersionRepository>();
            DIContainer.Current.Kernel.Bind<IFactureRepository>().To<FactureRepository>();
            DIContainer.Current.Kernel.Bind<IFactureSourceTypeRepository>().To<FactureSourceTypeRepository>();
            // SaloonViewRepository is bound like the others even though it derives from
            // GenericRepository rather than the entity repository base.
            DIContainer.Current.Kernel.Bind<ISaloonViewRepository>().To<SaloonViewRepository>();
            DIContainer.Current.Kernel.Bind<ICreditCardRepository>().To<CreditCardRepository>();
            DIContainer.Current.Kernel.Bind<ICreditCardTransactionRepository>().To<CreditCardTransactionRepository>();

            // Console action group: actions, default action steps and default actions.
            DIContainer.Current.Kernel.Bind<IConsoleActionRepository>().To<ConsoleActionRepository>();
            DIContainer.Current.Kernel.Bind<IConsoleDefaultActionStepRepository>().To<ConsoleDefaultActionStepRepository>();
            DIContainer.Current.Kernel.Bind<IConsoleDefaultActionRepository>().To<ConsoleDefaultActionRepository>();

            // Temporary order items and reservations, including the reservation and
            // reservation-item history repositories.
            DIContainer.Current.Kernel.Bind<ITempOrderRepository>().To<TempOrderRepository>();
            DIContainer.Current.Kernel.Bind<ITempOrderItemRepository>().To<TempOrderItemRepository>();
            DIContainer.Current.Kernel.Bind<ITempOrderItemDescriptionRepository>().To<TempOrderItemDescriptionRepository>();
            DIContainer.Current.Kernel.Bind<IReservationHistoryRepository>().To<ReservationHistoryRepository>();
            DIContainer.Current.Kernel.Bind<IReservationItemHistoryRepository>().To<ReservationItemHistoryRepository>();
            DIContainer.Current.Kernel.Bind<IReservationRepository>().To<ReservationRepository>();
            DIContainer.Current.Kernel.Bind<IReservationContainerRepository>().To<ReservationContainerRepository>();
            DIContainer.Current.Kernel.Bind<IReservationCermonyTypeRepository>().To<ReservationCermonyTypeRepository>();
            
            DIContainer.Current.Kernel.Bind<ISyncInfoRepository>().To<SyncInfoRepository>();

            // Cashier pay-off info and detail, SMS and SMS groups, and online orders with their
            // details and descriptions.
            DIContainer.Current.Kernel.Bind<IPayOffInfoCashierRepository>().To<PayOffInfoCashierRepository>();
            DIContainer.Current.Kernel.Bind<IPayOffDetailCashierRepository>().To<PayOffDetailCashierRepository>();
            DIContainer.Current.Kernel.Bind<ISMSRepository>().To<SMSRepository>();
            DIContainer.Current.Kernel.Bind<ISMSGroupRepository>().To<SMSGroupRepository>();
            DIContainer.Current.Kernel.Bind<IOnlineOrderRepository>().To<OnlineOrderRepository>();
            DIContainer.Current.Kernel.Bind<IOnlineOrderDetailRepository>().To<OnlineOrderDetailRepository>();
            DIContainer.Current.Kernel.Bind<IOnlineOrderDetailDescriptionRepository>().To<OnlineOrderDetailDescriptionRepository>();

            // History variants of the cashier pay-off repositories, then the BistPayBill
            // repository.
            DIContainer.Current.Kernel.Bind<IPayOffInfoCashierHistoryRepository>().To<PayOffInfoCashierHistoryRepository>();
            DIContainer.Current.Kernel.Bind<IPayOffDetailCashierHistoryRepository>().To<PayOffDetailCashierHistoryRepository>();
            DIContainer.Current.Kernel.Bind<IBistPayBillRepository>().To<BistPayBillRepository>();

        }


    }
}
