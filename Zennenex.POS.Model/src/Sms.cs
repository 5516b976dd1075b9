/*
 * Represents one text message to a receiver number, optionally tied to a member and a group. The
 * send result, delivery status, automatic flag and last try date are nullable, so each can be
 * unset.
 */
using System;

namespace Zennenex.POS.Model
{
    public partial class Sms
    {
        public int Id { get; set; }
        public Nullable<int> MemberId { get; set; }
        public string RecieverNumber { get; set; }
        public Nullable<int> DeliveryStatusTypeId { get; set; }
        public Nullable<int> SmsGroupId { get; set; }
        public Nullable<bool> IsAutomatic { get; set; }
        public string ServerId { get; set; }
        public Nullable<int> SendResultTypeId { get; set; }
        public Nullable<System.DateTime> LastTrySendDate { get; set; }

        /// <summary>
        /// These object references sit alongside the MemberId and SmsGroupId key values; both are
        /// virtual, so a subclass can override them.
        /// </summary>
        public virtual Member Member { get; set; }
        public virtual SmsGroup SmsGroup { get; set; }
    }
}
