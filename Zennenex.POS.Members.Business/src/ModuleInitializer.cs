/*
 * Sets up the members module in three steps. It binds each member and discount service interface
 * to its concrete class in the shared DI kernel, declares AutoMapper maps in both directions
 * between four entities and their DTOs, and registers display names for four entity types. All
 * three methods write into global objects (DIContainer.Current.Kernel, the static Mapper,
 * EntityNameResolver.Instance), so later callers in the process see the results.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Model;
using Zennenex.POS.Members.Business.Services;
using AutoMapper;
using Zennenex.POS.Model.ModelBase;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business
{
    public class ModuleInitializer : IServiceInitializer
	{
		/// <summary>
		/// Each Bind/To pair ties one interface to one class, so resolving IMemberKindService
		/// yields a MemberKindService. Each service's constructor takes a repository, so those
		/// repository types must also be resolvable from the kernel.
		/// </summary>
		protected override void InitializeServices()
		{
            DIContainer.Current.Kernel.Bind<IMemberGroupMemberService>().To<MemberGroupMemberService>();
            DIContainer.Current.Kernel.Bind<IMemberGroupService>().To<MemberGroupService>();
            DIContainer.Current.Kernel.Bind<IMemberIntroductionMethodService>().To<MemberIntroductionMethodService>();
            DIContainer.Current.Kernel.Bind<IMemberKindService>().To<MemberKindService>();
            DIContainer.Current.Kernel.Bind<IMemberService>().To<MemberService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupAllWaresDiscountService>().To<DiscountGroupAllWaresDiscountService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupAllWaresMemberShareService>().To<DiscountGroupAllWaresMemberShareService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupDiscountTypeService>().To<DiscountGroupDiscountTypeService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupService>().To<DiscountGroupService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupUsageService>().To<DiscountGroupUsageService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupWareCategoryDiscountService>().To<DiscountGroupWareCategoryDiscountService>();
            DIContainer.Current.Kernel.Bind<IDiscountGroupWareCategoryMemberShareService>().To<DiscountGroupWareCategoryMemberShareService>();
            DIContainer.Current.Kernel.Bind<IDiscountCardService>().To<DiscountCardService>();
            DIContainer.Current.Kernel.Bind<IDiscountCardTypeService>().To<DiscountCardTypeService>();
            // DiscountCardTypeService fetches IDiscountCardTypeTimeService through
            // Controller.GetService in its constructor, so that lookup must succeed before a card
            // type service is built.
            DIContainer.Current.Kernel.Bind<IDiscountCardTypeTimeService>().To<DiscountCardTypeTimeService>();
            DIContainer.Current.Kernel.Bind<IDiscountCardUsageService>().To<DiscountCardUsageService>();
            DIContainer.Current.Kernel.Bind<IMemberAddressService>().To<MemberAddressService>();
            DIContainer.Current.Kernel.Bind<IMemberPhoneService>().To<MemberPhoneService>();
            DIContainer.Current.Kernel.Bind<IMemberTypeService>().To<MemberTypeService>();
        }

		/// <summary>
		/// Only four entity/DTO pairs get maps here, each in both directions. The other entities
		/// these services handle get no map from this method.
		/// </summary>
		protected override void InitializeMappers()
		{
            Mapper.CreateMap<Member, MemberDto>();
            Mapper.CreateMap<MemberKind, MemberKindDto>();
            Mapper.CreateMap<MemberIntroductionMethod, MemberIntroductionMethodDto>();
            Mapper.CreateMap<DiscountGroup, DiscountGroupDto>();
            Mapper.CreateMap<MemberDto, Member>();
            Mapper.CreateMap<MemberKindDto, MemberKind>();
            Mapper.CreateMap<MemberIntroductionMethodDto, MemberIntroductionMethod>();
            Mapper.CreateMap<DiscountGroupDto, DiscountGroup>();
        }

		/// <summary>
		/// Each call links an entity type to two Persian display strings that callers can look up
		/// by type. Only these four types are named here.
		/// </summary>
		protected override void InitializeEntityNames()
		{
            EntityNameResolver.Instance.Register<MemberKind>("عنوان مشترکین", "عناوین مشترکین");
            EntityNameResolver.Instance.Register<MemberIntroductionMethod>("روش آشنایی مشترکین", "روش های آشنایی مشترکین");
            EntityNameResolver.Instance.Register<DiscountCardType>("نوع کارت تخفیف", "انواع کارت تخفیف");
            EntityNameResolver.Instance.Register<DiscountCardTypeTime>("بازه زمانی تخفیف", "بازه های زمانی تخفیف");
        }
	}
}
