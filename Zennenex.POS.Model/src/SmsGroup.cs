/*
 * Groups messages under one subject and content, with a validity window and source and status
 * codes.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class SmsGroup
    {
        public SmsGroup()
        {
            // The set starts empty, so Smses is not null after construction, and adding the same
            // Sms object twice keeps one copy.
            this.Smses = new HashSet<Sms>();
        }

        public int Id { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public Nullable<int> SourceTypeId { get; set; }
        public Nullable<int> StatusTypeId { get; set; }
        public Nullable<System.DateTime> ValidStartDate { get; set; }
        public Nullable<System.DateTime> ValidEndDate { get; set; }

        public virtual ICollection<Sms> Smses { get; set; }
    }
}
