/*
 * Thin instance wrappers over the item description service: each method resolves the service anew
 * through Controller and returns its result unchanged. Unlike the static TempOrder methods, these
 * log nothing and wrap nothing, so any exception from the service propagates as thrown.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.TempOrder
{
    public class TempOrderItemDescription
    {
        public List<POS.Model.Sales.EntityModels.TempOrderItemDescription> GetAll()
        {
            return Controller.GetService<ITempOrderItemDescriptionService>().GetAll();
        }

        public POS.Model.Sales.EntityModels.TempOrderItemDescription Add(POS.Model.Sales.EntityModels.TempOrderItemDescription tempOrderItemDescription)
        {
            tempOrderItemDescription = Controller.GetService<ITempOrderItemDescriptionService>().Add(tempOrderItemDescription);
            return tempOrderItemDescription;
        }

        /// <summary>
        /// The service's bool is returned as it is.
        /// </summary>
        public bool Delete(POS.Model.Sales.EntityModels.TempOrderItemDescription tempOrderItemDescription)
        {
            return Controller.GetService<ITempOrderItemDescriptionService>().Delete(tempOrderItemDescription);
        }
    }
}
