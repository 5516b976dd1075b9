/*
 * Groups SMS records under a shared subject and content, with a source, a status and a validity
 * window. The constructor starts the SMS collection empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class SMS_GROUP
    {
        public SMS_GROUP()
        {
            this.SMS = new HashSet<SMS>();
        }

        public int SMSGROUP_ID { get; set; }
        public Nullable<System.DateTime> SMSGROUP_DATE_DT { get; set; }
        public string SMSGROUP_SUBJECT_VC { get; set; }
        public string SMSGROUP_CONTENT_VC { get; set; }
        public Nullable<int> SMSGROUP_SOURCE_ID { get; set; }
        public Nullable<int> SMSGROUP_SOURCE_IN { get; set; }
        public Nullable<int> SMS_GROUP_STATUS_IN { get; set; }
        /// <summary>
        /// Both validity dates are nullable and not checked against each other, so an open-ended or
        /// reversed window can be stored.
        /// </summary>
        public Nullable<System.DateTime> SMS_GROUP_VALID_START_DATE_DT { get; set; }
        public Nullable<System.DateTime> SMS_GROUP_VALID_END_DATE_DT { get; set; }

        public virtual ICollection<SMS> SMS { get; set; }
    }
}
