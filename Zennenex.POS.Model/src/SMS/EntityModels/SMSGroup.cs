/*
 * Maps a row of SMS_GROUP: a dated subject and content with a source reference, a status and an
 * optional validity window. Every column except the key is nullable. The last three columns use
 * the SMS_GROUP_ prefix rather than SMSGROUP_, so their names must match the table exactly as
 * written.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.SMS.EntityModels
{
    [Table("SMS_GROUP")]
    public class SMSGroup
    {
        [Key]
        [Column("SMSGROUP_ID")]
        public int Id { get; set; }

        [Column("SMSGROUP_DATE_DT")]
        public DateTime? Date { get; set; }

        [Column("SMSGROUP_SUBJECT_VC")]
        public string Subject { get; set; }

        [Column("SMSGROUP_CONTENT_VC")]
        public string Content { get; set; }

        [Column("SMSGROUP_SOURCE_ID")]
        public int? SourceId { get; set; }

        [Column("SMSGROUP_SOURCE_IN")]
        public int? SourceIn { get; set; }
        [Column("SMS_GROUP_STATUS_IN")]
        public int? Status { get; set; }
        [Column("SMS_GROUP_VALID_START_DATE_DT")]
        public DateTime? StartDate { get; set; }
        [Column("SMS_GROUP_VALID_END_DATE_DT")]
        public DateTime? EndDate { get; set; }

    }

}
