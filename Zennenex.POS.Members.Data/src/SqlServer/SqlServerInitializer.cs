/*
 * Registers the members data layer's repositories with the dependency injection container and then
 * warms up data access. Initialize binds each repository interface (member groups, introduction
 * methods, kinds, members, addresses, phones, types, discount groups and discount cards) to its
 * SQL Server class. CreateContext asks for IMemberGroupMemberRepository, which Initialize binds,
 * and runs one query through it.
 */
namespace Zennenex.POS.Members.Data.SqlServer
{
    using Zennenex.Infrastructure.DependencyInjection;
    using Zennenex.Infrastructure.Data;   

    using Zennenex.POS.Data;
    using Zennenex.POS.Members.Data.Shared;

    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            // The result is discarded; the call is made for its side effects of resolving the
            // repository and running a single query for Id 1.
            Controller.GetService<IMemberGroupMemberRepository>().GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            // Each Bind maps an interface to a concrete class in the container kernel; these
            // mappings have to exist before any repository below is requested by its interface.
            DIContainer.Current.Kernel.Bind<IMemberGroupMemberRepository>().To<MemberGroupMemberRepository>();
            DIContainer.Current.Kernel.Bind<IMemberGroupRepository>().To<MemberGroupRepository>();
            DIContainer.Current.Kernel.Bind<IMemberIntroductionMethodRepository>().To<MemberIntroductionMethodRepository>();
            DIContainer.Current.Kernel.Bind<IMemberKindRepository>().To<MemberKindRepository>();
            DIContainer.Current.Kernel.Bind<IMemberRepository>().To<MemberRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupAllWaresDiscountRepository>().To<DiscountGroupAllWaresDiscountRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupAllWaresMemberShareRepository>().To<DiscountGroupAllWaresMemberShareRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupDiscountTypeRepository>().To<DiscountGroupDiscountTypeRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupRepository>().To<DiscountGroupRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupUsageRepository>().To<DiscountGroupUsageRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupWareCategoryDiscountRepository>().To<DiscountGroupWareCategoryDiscountRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupWareCategoryMemberShareRepository>().To<DiscountGroupWareCategoryMemberShareRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountCardRepository>().To<DiscountCardRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountCardTypeRepository>().To<DiscountCardTypeRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountCardTypeTimeRepository>().To<DiscountCardTypeTimeRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountCardUsageRepository>().To<DiscountCardUsageRepository>();
            DIContainer.Current.Kernel.Bind<IMemberAddressRepository>().To<MemberAddressRepository>();
            DIContainer.Current.Kernel.Bind<IMemberPhoneRepository>().To<MemberPhoneRepository>();
            // MemberTypeRepository inherits all of its behavior from the generic repository, so
            // this binding adds no type-specific logic.
            DIContainer.Current.Kernel.Bind<IMemberTypeRepository>().To<MemberTypeRepository>();

        }
    }
}
