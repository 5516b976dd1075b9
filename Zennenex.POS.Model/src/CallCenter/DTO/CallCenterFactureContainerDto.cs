using System.Collections.Generic;

namespace Zennenex.POS.Model.CallCenter.DTO
{
    /// <summary>
    /// One item of a call-center order, as sent to a branch.
    /// </summary>
    public class CallCenterFactureContainerDto
    {
        /// <summary>
        /// Quantity is a double, so fractional amounts pass through, while UnitPrice and
        /// DescriptionPrice are whole ints.
        /// </summary>
        public int Id { get; set; }
        public int CallCenterFactureId { get; set; }
        public int RowNumber { get; set; }
        public int WareId { get; set; }
        public int MenuId { get; set; }
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        public string Descriptions { get; set; }
        public int DescriptionPrice { get; set; }
        /// <summary>
        /// Per-item description lines, carried beside the flat Descriptions text and
        /// DescriptionPrice.
        /// </summary>
        public List<CallCenterFactureContainerDescriptionDto> CallCenterFactureContainerDescriptions { get; set; }
    }
}
