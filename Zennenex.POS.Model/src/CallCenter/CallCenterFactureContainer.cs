using System.Collections.Generic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// One item of a call-center order (CallCenterFactureContainers).
    /// </summary>
    public class CallCenterFactureContainer
    {
        /// <summary>
        /// Starts the note collection empty so priced notes can be added before the item is saved.
        /// </summary>
        public CallCenterFactureContainer()
        {
            CallCenterFactureContainerDescriptions = new HashSet<CallCenterFactureContainerDescription>();
        }

        public int Id { get; set; }
        public int CallCenterFactureId { get; set; }
        public int RowNumber { get; set; }
        public int WareId { get; set; }
        public int MenuId { get; set; }
        /// <summary>
        /// Quantity is a double while UnitPrice is an int; for example 1.5 × 12000 gives 18000.0,
        /// which must be rounded back to an int price.
        /// </summary>
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        public string Descriptions { get; set; }
        public int DescriptionPrice { get; set; }

        public virtual ICollection<CallCenterFactureContainerDescription> CallCenterFactureContainerDescriptions { get; set; }
        public virtual CallCenterFacture CallCenterFacture { get; set; }
        public virtual Ware Ware { get; set; }
    }
}
