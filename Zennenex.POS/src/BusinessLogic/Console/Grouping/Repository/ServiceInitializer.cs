/*
 * Registers the grouping repositories with the DI kernel. It also offers a warm-up call that
 * resolves the group-master repository and runs one lookup for Id 1, discarding the result.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Grouping.Repository.IRepository;
using Zennenex.POS.Model.Grouping.EntityModels;
using System;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Repository
{
    public class ServiceInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            Controller.GetService<IGroupMasterRepository>().GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<IGroupMasterRepository>().To<GroupMasterRepository>();
            DIContainer.Current.Kernel.Bind<IGroupDetailRepository>().To<GroupDetailRepository>();
        }
    }
}
