/*
 * Registers the discount module with the shared DI kernel, binding IDiscountMasterService to
 * DiscountMasterService and IDiscountDetailService to DiscountDetailService. Entity names and
 * mappers need nothing here.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Discount.Services;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using System;
using Zennenex.Infrastructure.Setting;
using log4net;

namespace Zennenex.POS.BusinessLogic.Console.Discount
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override  void InitializeEntityNames()
        {
        }

        protected override void InitializeMappers()
        {
        }

        protected override void InitializeServices()
        {
          DIContainer.Current.Kernel.Bind<IDiscountMasterService>().To<DiscountMasterService>();


            // The master binding also needs this one, because DiscountMasterService takes an
            // IDiscountDetailService in its constructor.
            DIContainer.Current.Kernel.Bind<IDiscountDetailService>().To<DiscountDetailService>();
        }

       
    }
}
