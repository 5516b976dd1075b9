/*
 * Holds one SMS record: the receiver text, optional member and group links, delivery and send
 * result codes, a server id string, and the times of the last send try and the last delivery
 * check.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class SMS
    {
        public int SMS_ID { get; set; }
        public Nullable<int> SMS_MEMBER_ID { get; set; }
        public string SMS_RECIEVER_VC { get; set; }
        /// <summary>
        /// These codes are nullable ints, so null is distinct from every numeric code, including 0.
        /// </summary>
        public Nullable<int> SMS_DELIVERY_STATUS_IN { get; set; }
        public Nullable<int> SMS_GROUP_ID { get; set; }
        public Nullable<bool> SMS_IS_AUTOMATIC_BL { get; set; }
        public string SMS_SERVER_ID_VC { get; set; }
        public Nullable<int> SMS_SEND_RESULT_IN { get; set; }
        public Nullable<System.DateTime> SMS_LAST_TRY_SEND_DATE { get; set; }
        public Nullable<System.DateTime> SMS_LAST_TRY_GET_DELEVERY { get; set; }

        public virtual MEMBER MEMBER { get; set; }
        public virtual SMS_GROUP SMS_GROUP { get; set; }
    }
}
