/*
 * Describes one item request: serial number, owner, status id, an optional purchase facture and
 * branch ids. It records a chain of optional timestamps for status check, ready-to-send, send,
 * accept and deliver. It owns collections of request lines and messages, both started empty, and
 * references its status type, purchase facture and user.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class ItemRequests
    {
        public ItemRequests()
        {
            this.ItemRequestContainers = new HashSet<ItemRequestContainers>();
            this.ItemRequestMessages = new HashSet<ItemRequestMessages>();
        }
    
        public int Id { get; set; }
        public int SerialNumber { get; set; }
        public string Descriptions { get; set; }
        public int OwnerUserId { get; set; }
        public bool IsRequestedFromCentralOffice { get; set; }
        /// <summary>
        /// A plain int, so a new request reads status 0 until it is set. The ItemRequestStatusTypes
        /// reference is not filled from it.
        /// </summary>
        public int StatusTypeId { get; set; }
        public System.DateTime CreateDate { get; set; }
        /// <summary>
        /// Each of these dates is nullable and set independently. The class does not require them
        /// to be filled in any order or to rise in time.
        /// </summary>
        public Nullable<System.DateTime> LastStatusCheckDate { get; set; }
        public Nullable<System.DateTime> ReadyToSendDate { get; set; }
        public Nullable<System.DateTime> SendDate { get; set; }
        public Nullable<System.DateTime> AcceptDate { get; set; }
        public Nullable<System.DateTime> DeliverDate { get; set; }
        public Nullable<int> PurchaseFactureId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        /// <summary>
        /// Date and CreateDate are both non-nullable, so each holds DateTime.MinValue on a new
        /// instance until it is assigned.
        /// </summary>
        public System.DateTime Date { get; set; }
    
        public virtual ICollection<ItemRequestContainers> ItemRequestContainers { get; set; }
        public virtual ICollection<ItemRequestMessages> ItemRequestMessages { get; set; }
        public virtual ItemRequestStatusTypes ItemRequestStatusTypes { get; set; }
        public virtual PURCHASE_FACTURE PURCHASE_FACTURE { get; set; }
        public virtual USERS USERS { get; set; }
    }
}
