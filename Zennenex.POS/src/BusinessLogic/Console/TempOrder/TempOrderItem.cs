/*
 * Instance wrappers that resolve the item service on each call and return its results as they are,
 * including the bool from Delete. No exception is caught here, so service failures reach the
 * caller in their original form.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.TempOrder
{
    public class TempOrderItem
    {
        public List<POS.Model.Sales.EntityModels.TempOrderItem> GetAll()
        {
            return Controller.GetService<ITempOrderItemService>().GetAll();
        }

        public POS.Model.Sales.EntityModels.TempOrderItem Add(POS.Model.Sales.EntityModels.TempOrderItem tempOrderItem)
        {
            tempOrderItem = Controller.GetService<ITempOrderItemService>().Add(tempOrderItem);
            return tempOrderItem;
        }

        public bool Delete(POS.Model.Sales.EntityModels.TempOrderItem tempOrderItem)
        {
            return Controller.GetService<ITempOrderItemService>().Delete(tempOrderItem);
        }
    }
}
