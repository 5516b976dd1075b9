/*
 * Maps a row of the SMS table to one message record. It holds the receiver, an optional member and
 * group, whether the message was automatic, and its send and delivery state. Every field except
 * the key and the strings is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.SMS.EntityModels
{
    [Table("SMS")]
    public class SMS
    {
        [Key]
        [Column("SMS_ID")]
        public int Id { get; set; }

        [Column("SMS_MEMBER_ID")]
        public int? MemberId { get; set; }

        [Column("SMS_RECIEVER_VC")]
        public string Receiver { get; set; }

        [Column("SMS_DELIVERY_STATUS_IN")]
        public int? DeliveryStatus { get; set; }

        /// <summary>
        /// GroupId is a plain nullable int with no navigation property.
        /// </summary>
        [Column("SMS_GROUP_ID")]
        public int? GroupId { get; set; }

        [Column("SMS_IS_AUTOMATIC_BL")]
        public bool? IsAutomatic { get; set; }

        [Column("SMS_SERVER_ID_VC")]
        public string ServerId { get; set; }

        [Column("SMS_SEND_RESULT_IN")]
        public int? SendResult { get; set; }

        [Column("SMS_LAST_TRY_SEND_DATE")]
        public DateTime? LastTryDate { get; set; }
    }
}
