/*
 * One ware line from a member's order; the date and quantity may be null.
 */
using System;

namespace Zennenex.POS.Model.ViewModels
{
    public class MemberSummaryBoardLastOrderItem
    {
        public int FactureId { get; set; }
        public DateTime? Date { get; set; }
        public string WareName { get; set; }
        public double? Quantity { get; set; }
    }
}
