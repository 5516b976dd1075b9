/*
 * Records a typed message about an item request, with a sent flag, a try count, the last try time
 * and an error text. MessageType casts the stored MessageTypeId to and from
 * ItemRequestMessageTypes without a range check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class ItemRequestMessage
    {
        public ItemRequestMessage()
        {
        }
        /// <summary>
        /// The database generates this value on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int MessageTypeId { get; set; }
        [NotMapped]
        public ItemRequestMessageTypes MessageType
        {
            get { return (ItemRequestMessageTypes)this.MessageTypeId; }
            set { this.MessageTypeId = (int)value; }
        }


        public int ItemRequestId { get; set; }

        /// <summary>
        /// The constructor does not set this, so a new message keeps DateTime.MinValue until it is
        /// assigned.
        /// </summary>
        public DateTime CreateDate { get; set; }

        public bool IsSentSuccessfull { get; set; }

        public int TryCount { get; set; }

        public DateTime? LastTryDate { get; set; }

        [StringLength(2000)]
        public string ErrorMessage { get; set; }

        public virtual ItemRequestMessageType ItemRequestMessageType { get; set; }

        public virtual ItemRequest ItemRequest { get; set; }
    }
}
