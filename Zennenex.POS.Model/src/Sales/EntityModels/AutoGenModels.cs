/*
 * Entity Framework entity classes for sales data. They map saved previous versions of factures and
 * their rows, online orders with their details and coupons, and cashier payoff records with their
 * history copies. They also map QR payment notifications, merchant bank POS links, inbound phone
 * calls and reservations with their ceremony types. Parents reach their children through virtual
 * navigation collections, which some constructors create as empty HashSets. MerchandBankPos,
 * QrNotification and ReservationCermonyType compare instances by Id alone, and Reservation builds
 * a copy that also clones its containers and ceremony type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.Sales.Enums;
#pragma warning disable 1591

namespace Zennenex.POS.Model.Sales.EntityModels
{
    [Table("FACTURE_CONTAINER_LAST_VERSION")]
    public partial class FactureContainerLastVersion
    {
        /// <summary>
        /// Creating the description set here lets callers add descriptions to a new, unsaved row
        /// without checking for null first.
        /// </summary>
        public FactureContainerLastVersion()
        {
            FactureContainerLastVersionDescriptions = new HashSet<FactureContainerDescriptionLastVersion>();
        }

        [Key]
        [Column("FACTURE_CONTAINER_LAST_VERSION_ID")]
        public int Id { get; set; }

        /// <summary>
        /// This is the parent version's key. The name is the principal type name plus Id, the
        /// naming Entity Framework uses to pair it with
        /// FacturePreviousVersion.FactureContainerLastVersions. Because it is non-nullable, every
        /// row must belong to a version.
        /// </summary>
        [Column("FACTURE_LAST_VERSION_ID")]
        public int FacturePreviousVersionId { get; set; }

        [Column("FACTURE_CONTAINER_ID")]
        public int FactureContainerId { get; set; }

        [Column("FACTURE_ID")]
        public int? FactureId { get; set; }

        [Column("FACTURE_CONTAINER_ROW")]
        public int? RowNumber { get; set; }

        [Column("WARE_ID")]
        public int? WareId { get; set; }

        [Column("MENU_ID")]
        public int? MenuId { get; set; }

        /// <summary>
        /// Holds the descriptions attached to this one row, separate from the free-text
        /// Descriptions column below.
        /// </summary>
        public virtual ICollection<FactureContainerDescriptionLastVersion> FactureContainerLastVersionDescriptions { get; set; }

        /// <summary>
        /// Quantity is a nullable double, so fractional amounts such as 1.5 can be stored, while
        /// UnitPrice and DescriptionPrice hold whole int values.
        /// </summary>
        [Column("FACTURE_CONTAINER_WARE_QUANTITY_VC")]
        public double? Quantity { get; set; }

        [Column("FACTURE_CONTAINER_WARE_PRICE_IN")]
        public int? UnitPrice { get; set; }

        [Column("FACTURE_CONTAINER_DESCRIPTION_PRICE_IN")]
        public int? DescriptionPrice { get; set; }

        /// <summary>
        /// Entity Framework uses the 500-character limit both for validation before saving and for
        /// the column size when it generates the schema.
        /// </summary>
        [StringLength(500)]
        [Column("FACTURE_CONTAINER_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
    }

    [Table("FACTURE_LAST_VERSION")]
    public partial class FacturePreviousVersion
    {
        /// <summary>
        /// Creating the row set here lets rows be added to a new version before it is saved.
        /// </summary>
        public FacturePreviousVersion()
        {
            FactureContainerLastVersions = new HashSet<FactureContainerLastVersion>();
        }

        /// <summary>
        /// The key column FACTURE_LAST_VERSION_ID is also the column name that
        /// FactureContainerLastVersion uses to point back to this version.
        /// </summary>
        [Key]
        [Column("FACTURE_LAST_VERSION_ID")]
        public int Id { get; set; }

        [Column("FACTURE_LAST_VERSION_VERSION_IN")]
        public int? VersionNumber { get; set; }

        /// <summary>
        /// Unlike most ids here, FactureId is non-nullable, so every saved version must name the
        /// facture it belongs to.
        /// </summary>
        [Column("FACTURE_ID")]
        public int FactureId { get; set; }

        [Column("USERS_ID")]
        public int? UserId { get; set; }

        [Column("MEMBER_ID")]
        public int? MemberId { get; set; }

        [Column("FACTURE_DAMPING_IN")]
        public int? DiscountPercent { get; set; }

        [Column("FACTURE_INOUT_KIND_IN")]
        public int? InOutKind { get; set; }

        [Column("FACTURE_ACCOUNTING_KIND_IN")]
        public bool? IsDeleted { get; set; }

        /// <summary>
        /// Entity Framework stores the ServiceType enum as its underlying integer and maps it back
        /// to the enum on load; null stays null.
        /// </summary>
        [Column("FACTURE_SERVICE_KIND_IN")]
        public ServiceType? ServiceKind { get; set; }

        [Column("FACTURE_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        [Column("FACTURE_DEL_TIMEDATE_DT")]
        public DateTime? DeleteDate { get; set; }

        [StringLength(1000)]
        [Column("FACTURE_ADDRESS_VC")]
        public string Address { get; set; }

        [StringLength(1000)]
        [Column("FACTURE_DESCRIPTION_VC")]
        public string Descriptions { get; set; }

        [Column("FACTURE_PAYOFF_BL")]
        public bool? IsPaidOff { get; set; }

        [Column("FACTURE_DELIVERY_PAYMENT_IN")]
        public int? DeliveryPaymentPrice { get; set; }

        [Column("FACTURE_SERVICE_TAX_IN")]
        public int? ServiceTaxPercent { get; set; }

        [Column("FACTURE_OUTPUT_ID")]
        public int? FactureOutputId { get; set; }

        [Column("FACTURE_LAST_PRINT_NO_IN")]
        public int? FacturePrintCount { get; set; }

        [Column("FACTURE_PAYOFF_DATETIME_DT")]
        public DateTime? PayoffDate { get; set; }

        [Column("FACTURE_DELIVERED_BL")]
        public bool? IsDelivered { get; set; }

        [Column("FACTURE_DELIVERED_DATETIME_DT")]
        public DateTime? DeliverDate { get; set; }

        [Column("FACTURE_ORDER_PRINT_NO_IN")]
        public int? OrderPrintCount { get; set; }

        [Column("FACTURE_DEBIT_BL")]
        public bool? IsDebit { get; set; }

        [Column("FINANCIAL_YEAR_ID")]
        public int? FinancialYearId { get; set; }

        [Column("FACTURE_OUTPUT_PRICE_IN")]
        public int? DriverSharePrice { get; set; }

        [Column("FACTURE_OUTPUT_DELIVEREDBY_ID")]
        public int? GarconId { get; set; }

        [Column("FACTURE_TAX_IN")]
        public int? TaxPercent { get; set; }

        [Column("FACTURE_ACCOUNTING_SAVED_BL")]
        public bool? IsSavedForAccounting { get; set; }

        [Column("FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL")]
        public bool? IsReserved { get; set; }

        [Column("RESERVATION_ID")]
        public int? ReservationId { get; set; }

        [Column("FACTURE_EARNEST_MONEY_IN")]
        public int? EarnestMoneyPrice { get; set; }

        [Column("FACTURE_DAMPING_PRICE_IN")]
        public int? DiscountPrice { get; set; }

        [StringLength(20)]
        [Column("FACTURE_READY_SMS_NUMBER")]
        public string ReadySmsNumber { get; set; }

        [Column("FACTURE_COMPANY_CARD_PRICE_IN")]
        public int? PaidOffByCompanyCardPrice { get; set; }

        [Column("FACTURE_BANK_POS_PRICE_IN")]
        public int? PaidOffByBankPosPrice { get; set; }

        [Column("BANK_POS_ID")]
        public int? BankPosId { get; set; }

        [Column("COMPANY_CARD_ID")]
        public int? CompanyCardId { get; set; }

        /// <summary>
        /// These four totals are non-nullable ints, so a new instance starts at 0 for each, and a
        /// NULL in the database cannot be loaded into them.
        /// </summary>
        [Column("FACTURE_WARE_TOTAL_PRICE_IN")]
        public int WaresTotalPrice { get; set; }

        [Column("FACTURE_DESCRIPTIION_TOTAL_PRICE_IN")]
        public int DescriptionsTotalPrice { get; set; }

        [Column("FACTURE_SERVICE_TAX_PRICE_IN")]
        public int ServiceTaxPrice { get; set; }

        [Column("FACTURE_TAX_PRICE_IN")]
        public int TaxPrice { get; set; }

        [Column("FACTURE_PRICE_ROUND_AMOUNT_IN")]
        public int? RoundedPrice { get; set; }

        /// <summary>
        /// Because the column is computed, Entity Framework never writes TotalPrice on insert or
        /// update and reads the database value back after saving, so setting it in code does not
        /// change what is stored.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        [Column("FACTURE_TOTAL_PRICE_IN")]
        public int? TotalPrice { get; set; }

        [Column("FACTURE_EXTRA_PAYMENT_IN")]
        public int? ExtraPaymentPrice { get; set; }

        public virtual ICollection<FactureContainerLastVersion> FactureContainerLastVersions { get; set; }

        /// <summary>
        /// BranchId and BranchEntityId have no Column attribute, so they map to columns with the
        /// property names.
        /// </summary>
        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }
    }

    public partial class FactureSourceType
    {
        /// <summary>
        /// Creating the set here lets factures be added to a new source type before saving.
        /// </summary>
        public FactureSourceType()
        {
            Factures = new HashSet<Facture>();
        }

        /// <summary>
        /// The database does not generate this Id, so code must assign a unique value before
        /// insert. A new instance left at the default is inserted with Id 0.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        /// <summary>
        /// Required rejects null and, by default, empty strings, and StringLength caps the name at
        /// 500 characters during validation.
        /// </summary>
        [Required]
        [StringLength(500)]
        public string Name { get; set; }

        public virtual ICollection<Facture> Factures { get; set; }
    }

    [Table("InboundPhoneCalls")]
    public partial class InboundPhoneCalls
    {
        /// <summary>
        /// Every column in this class takes its property's name; only Id is given an explicit
        /// column and key.
        /// </summary>
        [Key]
        [Column("Id")] public int Id { get; set; }
        public int DeviceId { get; set; }
        public int LineNumber { get; set; }
        public string PhoneNumber { get; set; }
        public int CallStatus { get; set; }
        public DateTime CallDateTime { get; set; }
        /// <summary>
        /// The duration is a whole number of seconds, so a 90-second call is stored as 90.
        /// </summary>
        public int CallDurationSeconds { get; set; }
        /// <summary>
        /// UserId is the only nullable field, so a call can be saved without a user.
        /// </summary>
        public int? UserId { get; set; }
    }

    [Table("MerchandBankPos")]
    public class MerchandBankPos : IEquatable<MerchandBankPos>, Model.ModelBase.IBaseEntity
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }
        [Column("MerchandId")]
        public string MerchandId { get; set; }
        [Column("BankPosId")]
        public int BankPosId { get; set; }
        [Column("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Equality uses only Id, so two instances with the same Id are equal even if other fields
        /// differ, and two unsaved instances that both have Id 0 are equal. Generic lookups such as
        /// List&lt;T&gt;.Contains reach this method through EqualityComparer&lt;T&gt;.Default.
        /// </summary>
        public bool Equals(MerchandBankPos other)
        {
            return Id == other.Id;
        }
    }

    #region OnlineOrder


    [Table("OnlineOrdersVelrabex")]
    public partial class OnlineOrdersVelrabex
    {
        [Key]
        public int Id { get; set; }
        public string OrderCode { get; set; }
        /// <summary>
        /// This non-nullable key means each row must point to an existing OnlineOrder.
        /// </summary>
        public int OnlineOrderId { get; set; }

        /// <summary>
        /// The attribute names OnlineOrderId as the key for this navigation, which pairs with
        /// OnlineOrder.OnlineOrdersVelrabexs on the other side.
        /// </summary>
        [ForeignKey("OnlineOrderId")]
        public virtual OnlineOrder OnlineOrder { get; set; }
    }

    [Table("OnlineOrder")]
    public partial class OnlineOrder
    {
        /// <summary>
        /// Only the details set is created here. OnlineOrdersVelrabexs stays null until Entity
        /// Framework loads it, so check it for null before use on a new order.
        /// </summary>
        public OnlineOrder()
        {
            OnlineOrderDetails = new HashSet<OnlineOrderDetail>();
        }
        [Key]
        public int Id { get; set; }
        public int? OnlineInterfaceId { get; set; }
        /// <summary>
        /// Status and the other byte fields hold small numeric codes, each limited to the range 0
        /// to 255.
        /// </summary>
        public byte OrderStatus { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateChecked { get; set; }
        public int? MemberId { get; set; }
        public int? AddressId { get; set; }
        public byte? PaymentMethod { get; set; }
        public bool? IsReportedToServer { get; set; }
        public string CauseOfRejectComment { get; set; }
        /// <summary>
        /// FactureId is nullable, so an order can be stored with no linked Facture; the ForeignKey
        /// attribute on Facture below names it.
        /// </summary>
        public int? FactureId { get; set; }
        public int? RegionId { get; set; }
        public int? DeliveryPrice { get; set; }
        public int? DiscountPrice { get; set; }
        public int? TotalPrice { get; set; }
        public int? TaxPercent { get; set; }
        public string Description { get; set; }
        public int? ForeignId { get; set; }
        public int? BankPosId { get; set; }
        public int? ServiceKind { get; set; }
        public byte? DeliveryPlace { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsPaidOff { get; set; }
        /// <summary>
        /// A null CouponId leaves OnlineOrderCoupon empty; a value must match an existing coupon
        /// Id.
        /// </summary>
        public int? CouponId { get; set; }
        public int? TaxPrice { get; set; }
        public int? TableId { get; set; }
        public int? StationId { get; set; }

        [ForeignKey("FactureId")]
        public virtual Facture Facture { get; set; }
        [ForeignKey("CouponId")]
        public virtual OnlineOrderCoupon OnlineOrderCoupon { get; set; }
        /// <summary>
        /// The details are matched to this order through OnlineOrderDetail.OnlineOrderId.
        /// </summary>
        public virtual ICollection<OnlineOrderDetail> OnlineOrderDetails { get; set; }
        public virtual ICollection<OnlineOrdersVelrabex> OnlineOrdersVelrabexs { get; set; }
    }

    [Table("OnlineOrderCoupon")]
    public partial class OnlineOrderCoupon
    {
        /// <summary>
        /// Id becomes the key by naming convention, since no Key attribute is present.
        /// </summary>
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Nothing creates this collection in a constructor, so it is null on a new coupon until
        /// Entity Framework fills it or code assigns it.
        /// </summary>
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
    }

    [Table("OnlineOrderDetail")]
    public partial class OnlineOrderDetail
    {
        /// <summary>
        /// Creating the set here lets descriptions be added to a new detail before saving.
        /// </summary>
        public OnlineOrderDetail()
        {
            OnlineOrderDetailDescriptions = new HashSet<OnlineOrderDetailDescription>();
        }
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The property maps to column OrderId. Its name, the navigation name OnlineOrder plus Id,
        /// lets Entity Framework pair it with the OnlineOrder navigation below.
        /// </summary>
        [Column("OrderId")]
        public int? OnlineOrderId { get; set; }
        public int? WareId { get; set; }
        /// <summary>
        /// Unlike facture rows, which use double, detail quantity is a nullable int, so only whole
        /// quantities can be stored here.
        /// </summary>
        public int? Quantity { get; set; }
        public int? Price { get; set; }
        public string Description { get; set; }
        public int? TaxPercent { get; set; }
        public int? DiscountPrice { get; set; }

        public virtual OnlineOrder OnlineOrder { get; set; }
        public virtual ICollection<OnlineOrderDetailDescription> OnlineOrderDetailDescriptions { get; set; }
    }

    [Table("OnlineOrderDetailDescription")]
    public partial class OnlineOrderDetailDescription
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// This maps to column OrderDetailId and pairs with the OnlineOrderDetail navigation
        /// through the same navigation-name-plus-Id convention.
        /// </summary>
        [Column("OrderDetailId")]
        public int? OnlineOrderDetailId { get; set; }

        public int? DescriptionId { get; set; }

        public virtual OnlineOrderDetail OnlineOrderDetail { get; set; }
    }

    #endregion

    [Table("PayOffDetailCashier")]
    public partial class PayOffDetailCashier
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }
        public int? Amount { get; set; }
        public int? BankId { get; set; }
        public int? CompanyCardId { get; set; }
        /// <summary>
        /// PaymentType is a byte code, and Amount, BankId and CompanyCardId next to it are all
        /// nullable in the live detail.
        /// </summary>
        public byte? PaymentType { get; set; }
        /// <summary>
        /// This is the id of the PayOffInfoCashier header this payment line belongs to.
        /// </summary>
        public int? PayOffInfoCashierId { get; set; }

        [ForeignKey("PayOffInfoCashierId ")]
        public virtual PayOffInfoCashier PayOffInfoCashier { get; set; }
    }

    [Table("PayOffDetailCashierHistory")]
    public partial class PayOffDetailCashierHistory
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }
        /// <summary>
        /// In the history copy, Amount, PaymentType and the header id are non-nullable, so each
        /// history line must carry an amount, a type and a parent history record.
        /// </summary>
        public int Amount { get; set; }
        public int? BankId { get; set; }
        public int? CompanyCardId { get; set; }
        public byte PaymentType { get; set; }
        public int PayOffInfoCashierHistoryId { get; set; }

        [ForeignKey("PayOffInfoCashierHistoryId ")]
        public virtual PayOffInfoCashierHistory PayOffInfoCashierHistory { get; set; }
    }

    [Table("PayOffInfoCashier")]
    public partial class PayOffInfoCashier
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }
        public int? UserId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// Nothing creates this collection in a constructor, so it is null on a new header until
        /// loaded or assigned.
        /// </summary>
        public virtual ICollection<PayOffDetailCashier> PayOffDetailCashiers { get; set; }
    }
    [Table("PayOffInfoCashierHistory")]

    public partial class PayOffInfoCashierHistory
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }
        public int? UserId { get; set; }
        /// <summary>
        /// Unlike PayOffInfoCashier, the dates here are non-nullable, so every history record needs
        /// both ends of its range.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// OldId, EditorId and EditTime are non-nullable, so each history record must set all three
        /// before saving.
        /// </summary>
        public int OldId { get; set; }
        public int EditorId { get; set; }
        public DateTime EditTime { get; set; }
        /// <summary>
        /// Nothing creates this collection in a constructor, so it is null on a new history record
        /// until loaded or assigned.
        /// </summary>
        public virtual ICollection<PayOffDetailCashierHistory> PayOffDetailCashierHistorys { get; set; }
    }

    [Table("QrNotification")]
    public partial class QrNotification : IEquatable<QrNotification>, Model.ModelBase.IBaseEntity
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }
        [Column("ShoppingID")]
        public int ShoppingID { get; set; }
        /// <summary>
        /// Amount is a long, unlike the int prices elsewhere, so values above 2,147,483,647 can be
        /// held.
        /// </summary>
        [Column("Amount")]
        public long Amount { get; set; }
        [Column("MerchantID")]
        public string MerchantID { get; set; }
        [Column("Status")]
        public bool Status { get; set; }

        /// <summary>
        /// Equality uses only Id, so records with the same Id compare equal whatever their other
        /// fields hold.
        /// </summary>
        public bool Equals(QrNotification other)
        {
            return Id == other.Id;
        }
    }

    [Table("RESERVATION")]
    public partial class Reservation : ICloneable
    {
        /// <summary>
        /// Both collections start as empty HashSets so a new reservation can take containers and
        /// drivers before it is saved.
        /// </summary>
        public Reservation()
        {
            ReservationContainers = new HashSet<ReservationContainer>();
            Drivers = new HashSet<Delivery.EntityModels.Driver>();
        }
        [Key]
        [Column("RESERVATION_ID")]
        public int Id { get; set; }

        [Column("USER_ID")]
        public int UserId { get; set; }

        [Column("RESERVATION_CREATE_DATETIME_DT")]
        public DateTime? CreatedOn { get; set; }

        [Column("RESERVATION_IS_ACTIVE_BL")]
        public bool IsActive { get; set; }

        [Column("RESERVATION_RESERVER_NAME_VC")]
        public string ReservationName { get; set; }

        [Column("RESERVATION_RESERVER_TELL_VC")]
        public string Tell { get; set; }

        [Column("RESERVATION_RESERVER_MOBILE_VC")]
        public string Mobile { get; set; }

        [Column("RESERVATION_RESERVER_ADDRESS_VC")]
        public string Address { get; set; }

        /// <summary>
        /// EarnestMoney is non-nullable and defaults to 0, while the payment split fields further
        /// down are nullable.
        /// </summary>
        [Column("RESERVATION_EARNEST_MONEY_IN")]
        public int EarnestMoney { get; set; }

        [Column("RESERVATION_IS_DONE_BL")]
        public bool IsDone { get; set; }

        [Column("RESERVATION_SALOON_BL")]
        public bool IsSaloon { get; set; }

        [Column("RESERVATION_IS_ALARM_ACTIVE_BL")]
        public bool IsAlarmActive { get; set; }

        [Column("RESERVATION_ALARM_DATATIME_DT")]
        public DateTime? AlarmDate { get; set; }

        [Column("RESERVATION_EXTRA_PERCENT_IN")]
        public int ExtraPercent { get; set; }

        [Column("RESERVATION_GUEST_COUNT_IN")]
        public int GuestCount { get; set; }

        [Column("RESERVATION_DESCRIPTION_VC")]
        public string Description { get; set; }

        [Column("RESERVATION_RESERVER_MELLICODE_VC")]
        public string NationalCode { get; set; }

        /// <summary>
        /// Because this key is non-nullable, every reservation must reference an existing ceremony
        /// type; the ForeignKey attribute below ties it to ReservationCermonyType.
        /// </summary>
        [Column("RESERVATION_CEREMONY_TYPE_ID")]
        public int CeremonyTypeId { get; set; }

        [ForeignKey("CeremonyTypeId")]
        public virtual ReservationCermonyType ReservationCermonyType { get; set; }

        [Column("RESERVATION_FROM_DATETIME_DT")]
        public DateTime? FromDate { get; set; }

        [Column("RESERVATION_TO_DATETIME_DT")]
        public DateTime? ToDate { get; set; }

        [Column("RESERVATION_CASH_PRICE_IN")]
        public int? CashPrice { get; set; }

        [Column("RESERVATION_BANK_POS_PRICE_IN")]
        public int? BankPosPrice { get; set; }

        [Column("RESERVATION_BANK_POS_ID")]
        public int? BankPosId { get; set; }

        [Column("RESERVATION_Discount")]
        public int? Discount { get; set; }

        [Column("RESERVATION_Service")]
        public int? Service { get; set; }

        /// <summary>
        /// MemberId is nullable, so a reservation may have no Member; the ForeignKey attribute
        /// below names it for that navigation.
        /// </summary>
        [Column("MemberId")]
        public int? MemberId { get; set; }

        [ForeignKey("MemberId")]
        public virtual Members.EntityModels.Member Member { get; set; }

        [Column("EarnestMoneyDate")]
        public DateTime? EarnestMoneyDate { get; set; }

        [Column("EarnestMoneyUserId")]
        public int?  EarnestMoneyUserId { get; set; }

        [Column("CompanyCardId")]
        public int? CompanyCardId { get; set; }

        [Column("CompanyCardPrice")]
        public int? CompanyCardPrice { get; set; }

        /// <summary>
        /// RowVersion is a concurrency token set by the database on every update. Entity Framework
        /// includes the loaded value in the update's WHERE clause, so if another save changed the
        /// row first, no row matches and a concurrency exception is thrown.
        /// </summary>
        [Timestamp]

        public byte[] RowVersion { get; set; }

        public virtual ICollection<ReservationContainer> ReservationContainers { get; set; }
        public virtual ICollection<Delivery.EntityModels.Driver> Drivers { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field shallowly, so the copy shares the original's Member,
        /// Drivers collection and RowVersion array. Only the containers and the ceremony type are
        /// replaced with copies made by their own Clone methods. The ceremony type is cloned
        /// without a null check, so it must be set or loaded before Clone is called.
        /// </summary>
        public object Clone()
        {
            Reservation g = MemberwiseClone() as Reservation;
            // The copy gets a new List rather than a HashSet, so adding to it never changes the
            // original's containers.
            g.ReservationContainers = new List<ReservationContainer>();
            g.ReservationCermonyType = this.ReservationCermonyType.Clone() as ReservationCermonyType;
            foreach (ReservationContainer i in ReservationContainers)
            {
                g.ReservationContainers.Add(i.Clone() as ReservationContainer);

            }
            return g;
        }
    }


    [Table("RESERVATION_CEREMONY_TYPE")]
    public partial class ReservationCermonyType : Model.ModelBase.IBaseEntity, IEquatable<ReservationCermonyType>, ICloneable
    {

        [Key]
        [Column("RESERVATION_CEREMONY_TYPE_ID")]
        public int Id { get; set; }

        [Column("RESERVATION_CEREMONY_TYPE_NAME_VC")]
        public string Name { get; set; }

        /// <summary>
        /// Equality uses only Id, so two ceremony types with the same Id are equal even when their
        /// names differ.
        /// </summary>
        public bool Equals(ReservationCermonyType other)
        {
            return Id == other.Id;
        }

        /// <summary>
        /// Nothing creates this collection in a constructor, so it is null on a new instance until
        /// loaded or assigned.
        /// </summary>
        public virtual ICollection<Reservation> Reservations { get; set; }

        /// <summary>
        /// The copy is shallow, so it shares the Reservations collection reference with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone() as ReservationCermonyType;
        }
    }
}
#pragma warning restore 1591
