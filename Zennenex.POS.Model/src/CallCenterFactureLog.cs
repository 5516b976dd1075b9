/*
 * Log entry linking a facture, a branch and a CallCenterEventType by their ids, with a timestamp
 * and free text; all three ids are required non-nullable ints.
 */
using System;

namespace Zennenex.POS.Model
{
    public class CallCenterFactureLog
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int EventTypeId { get; set; }
        public DateTime Date { get; set; }
        public int BranchId { get; set; }
        public string Descriptions { get; set; }

        public virtual Branch Branch { get; set; }
        public virtual CallCenterEventType CallCenterEventType { get; set; }
        public virtual Facture Facture { get; set; }
    }
}
