/*
 * Wires the security module into the application. It binds each service interface to its
 * implementation in the Ninject kernel. It then registers the resolved security service as the
 * infrastructure's security handler. It also defines AutoMapper maps in both directions between
 * security entities and their DTOs, and registers display names for user groups and users. The
 * handler registration depends on the bindings made just before it in the same method.
 */
using Ninject;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Model;
using Zennenex.POS.Model.ModelBase;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Services;
using Zennenex.POS.Security.Business.Shared;
using AutoMapper;

namespace Zennenex.POS.Security.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            //اضافه کردن سرویس های مورد نیاز در این قسمت تعریف می شوند
            DIContainer.Current.Kernel.Bind<IPermissionService>().To<PermissionService>();
            DIContainer.Current.Kernel.Bind<IUserGroupPermissionService>().To<UserGroupPermissionService>();
            DIContainer.Current.Kernel.Bind<IUserGroupService>().To<UserGroupService>();
            DIContainer.Current.Kernel.Bind<IUserService>().To<UserService>();
            DIContainer.Current.Kernel.Bind<IPermissionCategoryService>().To<PermissionCategoryService>();

            // Singleton scope keeps one instance per kernel, so every consumer that resolves
            // ISecurityService shares the CurrentUser it holds.
            DIContainer.Current.Kernel.Bind<ISecurityService>().To<SecurityService>().InSingletonScope();
            DIContainer.Current.Kernel.Bind<IUserDoService>().To<UserDoService>().InSingletonScope();

            // This is resolved only after the bindings above exist, and the instance is then
            // handed to the security controller.
            ISecurityService securityService = Zennenex.Infrastructure.DependencyInjection.Controller.GetService<ISecurityService>();
            Zennenex.Infrastructure.Security.Controller.Instance.RegisterHandler(securityService);
        }

        protected override void InitializeMappers()
        {
            //مپینگ دیانتو با انتیتی

            Mapper.CreateMap<User, UserDto>();
            Mapper.CreateMap<UserGroup, UserGroupDto>();
            Mapper.CreateMap<UserGroupPermission, UserGroupPermissionDto>();

            // The reverse maps let DTOs be turned back into entities.
            Mapper.CreateMap<UserDto, User>();
            Mapper.CreateMap<UserGroupDto, UserGroup>();
            Mapper.CreateMap<UserGroupPermissionDto, UserGroupPermission>();
        }

        protected override void InitializeEntityNames()
        {
            // Each entity type is given a singular and a plural display name.
            EntityNameResolver.Instance.Register<UserGroup>("گروه کاربری", "گروه های کاربری");
            EntityNameResolver.Instance.Register<User>("کاربر", "کاربران");
        }
    }
}
