using System;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// One taste (description) chosen for an order item, over its FactureContainerDescription row.
    /// </summary>
    public class OrderItemTasteVm : ICloneable
    {
        public OrderItemTasteVm(FactureContainerDescription model, string tasteName)
        {
            Model = model;
            TasteName = tasteName;
        }

        public FactureContainerDescription Model { get; private set; }

        public string TasteName { get; private set; }

        public int TasteId
        {
            // Read from the wrapped row on every call, so it follows any change to that row's
            // DescriptionId.
            get { return Model.DescriptionId; }
        }

        /// <summary>
        /// Only the wrapper is new. The copy and the original share the same
        /// FactureContainerDescription row.
        /// </summary>
        public object Clone()
        {
            return new OrderItemTasteVm(Model, TasteName);
        }
    }
}
