/*
 * Models a request to withdraw items from an inventory, tracked through a status and a series of
 * dated milestones. StatusTypeId is the stored value; Status casts it to and from
 * ItemRequestStatusTypes, and StatusString turns it into a Persian label. The constructor stamps
 * the creation time, sets Date to today at midnight and gives the owner a default. Requested items
 * sit in ItemRequestContainers and send attempts in ItemRequestMessages. NotMapped display
 * properties format the dates, using "--" for missing ones, and resolve the branch name through
 * the Branch navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Zennenex.Utility.Extenstion;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents a request for witdraw some items from an inventory.
    /// </summary>
    public class ItemRequest : IEquatable<ItemRequest>
    {
        #region Ctors
        public ItemRequest()
        {
            ItemRequestContainers = new HashSet<ItemRequestContainer>();
            ItemRequestMessages = new HashSet<ItemRequestMessage>();
            // CreateDate keeps the full local time while Date drops the time part, so an instance
            // built at 14:35 gets a Date of 00:00:00 on that same day.
            CreateDate = DateTime.Now;
            Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // Defaults the owner to user id 1 until the caller assigns another.
            OwnerUserId = 1;
        }
        #endregion

        /// <summary>
        /// The database generates Id on insert, so it stays 0 on a new instance until the instance
        /// is saved.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int SerialNumber { get; set; }

        [StringLength(2000)]
        public string Descriptions { get; set; }

        public int OwnerUserId { get; set; }

        /// <summary>
        /// determines that request is belongs to branch or is belongs to central office.
        /// </summary>
        public bool IsRequestedFromCentralOffice { get; set; }

        /// <summary>
        /// The stored status value; Status reads and writes through it, so setting either Status or
        /// StatusTypeId changes the other.
        /// </summary>
        public int StatusTypeId { get; set; }

        [NotMapped]
        public ItemRequestStatusTypes Status
        {
            // The cast has no range check, so a stored number with no matching
            // ItemRequestStatusTypes member still yields an enum value, which StatusString maps to
            // an empty string.
            get { return (ItemRequestStatusTypes)this.StatusTypeId; }
            set { this.StatusTypeId = (int)value; }
        }

        [NotMapped]
        public string StatusString
        {
            get
            {
                switch (this.Status)
                {
                    case ItemRequestStatusTypes.Draft:
                        return "پیش نویس";

                    case ItemRequestStatusTypes.ReadyToSend:
                        return "آماده ارسال به دفتر مرکزی";

                    case ItemRequestStatusTypes.SentWaitingForResult:
                        return "در انتظار پردازش در دفتر مرکزی";
                    case ItemRequestStatusTypes.WaitingForProcess:
                        return "در در انتظار پردازش در دفتر مرکزی";

                    case ItemRequestStatusTypes.ProcessedWaitingForFinalAccept:
                        return "در انتظار تایید نهایی دفتر مرکزی";

                    case ItemRequestStatusTypes.AcceptedAtCentralOfficeWaitingForFactoryProcess:
                        return "تاييد شده در دفتر مرکزي - در انتظار تاييد کارخانه";

                    case ItemRequestStatusTypes.WaitingForDelivery:
                        return "آماده ورود به انبار شعبه";

                    case ItemRequestStatusTypes.Delivered:
                        return "تحویل اقلام در شعبه";

                    // The label for this status depends on IsRequestedFromCentralOffice:
                    // central-office requests get a factory acceptance text, and others get a
                    // central-office acceptance text.
                    case ItemRequestStatusTypes.AcceptedAtFactoryReadyToSend:
                        if (IsRequestedFromCentralOffice)
                        {
                            return "تاييد شده در کارخانه - در انتظار ارسال به شعبه";
                        }
                        else
                        {
                            return "تایید شده در دفتر مرکزی - در انتظار ارسال به شعبه";
                        }

                    // Any status not listed above, including numbers with no enum member, yields
                    // an empty string rather than "--".
                    default:
                        return "";
                }
            }
        }

        public DateTime CreateDate { get; set; }

        [NotMapped]
        public string CreateDateString
        {
            get
            {
                // CreateDate and Date are non-nullable, so this property and DateString always
                // format a value and never fall back to "--", unlike SendDateString and the others
                // below.
                return CreateDate.ToLocalizedString("YYYY/MM/DD");
            }
        }

        public DateTime Date { get; set; }
        [NotMapped]
        public string DateString
        {
            get { return Date.ToLocalizedString("YYYY/MM/DD"); }
        }

        public DateTime? LastStatusCheckDate { get; set; }

        public DateTime? ReadyToSendDate { get; set; }

        public DateTime? SendDate { get; set; }
        [NotMapped]
        public string SendDateString
        {
            get
            {
                if (this.SendDate.HasValue)
                {
                    return this.SendDate.Value.ToLocalizedString("YYYY/MM/DD");
                }
                else
                {
                    return "--";
                }
            }
        }

        public DateTime? AcceptDate { get; set; }
        [NotMapped]
        public string AcceptDateString
        {
            get
            {
                if (this.AcceptDate.HasValue)
                {
                    return this.AcceptDate.Value.ToLocalizedString("YYYY/MM/DD");
                }
                else
                {
                    return "--";
                }
            }
        }

        public DateTime? DeliverDate { get; set; }
        [NotMapped]
        public string DeliverDateString
        {
            get
            {
                if (this.DeliverDate.HasValue)
                {
                    return this.DeliverDate.Value.ToLocalizedString("YYYY/MM/DD");
                }
                else
                {
                    return "--";
                }
            }
        }

        /// <summary>
        /// Nullable link to PurchaseFacture; it stays null while no purchase facture is attached.
        /// </summary>
        public int? PurchaseFactureId { get; set; }


        public int? BranchId { get; set; }
        [NotMapped]
        public string BranchName
        {
            get
            {
                // Handles three cases: no BranchId gives an empty string, a BranchId whose Branch
                // navigation is not loaded gives "--", and otherwise the result is Branch.Name.
                if (this.BranchId == null)
                {
                    return "";
                }
                else
                {
                    if (this.Branch == null)
                    {
                        return "--";
                    }
                    else
                    {
                        return this.Branch.Name;
                    }
                }
            }
        }

        public int? BranchEntityId { get; set; }

        #region Virtuals
        public virtual ICollection<ItemRequestContainer> ItemRequestContainers { get; set; }

        public virtual ICollection<ItemRequestMessage> ItemRequestMessages { get; set; }

        public virtual ItemRequestStatusType ItemRequestStatusType { get; set; }

        public virtual PurchaseFacture PurchaseFacture { get; set; }

        public virtual Branch Branch { get; set; }
        #endregion

        /// <summary>
        /// Id only, so unsaved requests that all still have Id 0 compare equal.
        /// </summary>
        public bool Equals(ItemRequest other)
        {
            return this.Id == other.Id;
        }
    }
}
