/*
 * Registers the delivery module with the shared infrastructure in three steps. First it binds each
 * service interface to its internal implementation in the Ninject kernel held by
 * DIContainer.Current. Then it creates two-way AutoMapper maps between three entity types and
 * their DTOs. Last, it gives those same three entities display names through EntityNameResolver.
 */
using Ninject.Syntax;
using AutoMapper;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Model;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Business.Services;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;

namespace Zennenex.POS.Delivery.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            // Ninject's default scope is transient, so each resolve builds a new service, and the
            // kernel supplies the repository that service's constructor asks for.
            DIContainer.Current.Kernel.Bind<IDriverCategoryService>().To<DriverCategoryService>();
            DIContainer.Current.Kernel.Bind<IDriverService>().To<DriverService>();
            DIContainer.Current.Kernel.Bind<IDriverTrafficService>().To<DriverTrafficService>();
            DIContainer.Current.Kernel.Bind<IDriverTrafficFactureService>().To<DriverTrafficFactureService>();
            DIContainer.Current.Kernel.Bind<IRegionService>().To<RegionService>();
            DIContainer.Current.Kernel.Bind<ITrafficTypeService>().To<TrafficTypeService>();
        }

        protected override void InitializeMappers()
        {
            Mapper.CreateMap<DriverCategory, DriverCategoryDto>();
            Mapper.CreateMap<Driver, DriverDto>();
            Mapper.CreateMap<Region, RegionDto>();
            
            // Reverse maps let DTOs be turned back into entities; without them the static Mapper
            // would reject a DTO-to-entity call for these types. DriverTraffic and TrafficType get
            // no maps here.
            Mapper.CreateMap<DriverCategoryDto, DriverCategory>();
            Mapper.CreateMap<DriverDto, Driver>();
            Mapper.CreateMap<RegionDto, Region>();
        }

        protected override void InitializeEntityNames()
        {
            EntityNameResolver.Instance.Register<Region>("منطقه", "مناطق");
            EntityNameResolver.Instance.Register<Driver>("پیک", "پیک ها");
            EntityNameResolver.Instance.Register<DriverCategory>("گروه پیک", "گرو های پیک");
        }
    }
}
