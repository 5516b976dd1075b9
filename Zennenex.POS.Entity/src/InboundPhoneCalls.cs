/*
 * A flat record of one phone call with no navigation properties. UserId is its only nullable
 * field, so a new instance has 0 in every other int, a null PhoneNumber and DateTime.MinValue for
 * CallDateTime.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class InboundPhoneCalls
    {
        public int Id { get; set; }
        public int DeviceId { get; set; }
        public int LineNumber { get; set; }
        public string PhoneNumber { get; set; }
        public int CallStatus { get; set; }
        public System.DateTime CallDateTime { get; set; }
        public int CallDurationSeconds { get; set; }
        public Nullable<int> UserId { get; set; }
    }
}
