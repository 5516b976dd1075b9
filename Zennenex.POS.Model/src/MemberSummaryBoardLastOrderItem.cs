/*
 * Flat row of a facture id, an optional date, a ware name and a nullable quantity; it holds no
 * navigation references.
 */
using System;

namespace Zennenex.POS.Model
{
    public class MemberSummaryBoardLastOrderItem
    {
        public int FactureId { get; set; }
        public DateTime? Date { get; set; }
        public string WareName { get; set; }
        public double? Quantity { get; set; }
    }
}
