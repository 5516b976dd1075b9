/*
 * Registers the discount repository implementations with the DI kernel, and runs a single lookup
 * through the resolved master repository when CreateContext is called.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Discount.Repository.IRepository;
using System;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Repository
{
    public class ServiceInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            var repositorySales = Controller.GetService<IDiscountMasterRepository>();
            // The result is discarded; only running the query matters. This call needs an
            // IDiscountMasterRepository binding, such as the one Initialize adds.
            repositorySales.GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<IDiscountMasterRepository>().To<DiscountMasterRepository>();
            DIContainer.Current.Kernel.Bind<IDiscountDetailRepository>().To<DiscountDetailRepository>();
        }
    }
}
