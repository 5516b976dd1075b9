using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// A priced note of an order item (CallCenterFactureContainerDescriptions).
    /// </summary>
    public class CallCenterFactureContainerDescription
    {
        public int Id { get; set; }
        public int CallCenterFactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        /// <summary>
        /// A column of this row, so it holds whatever price was written with the order item.
        /// </summary>
        public int UnitPrice { get; set; }

        public virtual CallCenterFactureContainer CallCenterFactureContainer { get; set; }
        public virtual Description Description { get; set; }
    }
}
