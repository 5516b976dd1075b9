/*
 * Maps one FACTURE row. The row holds the sale's member, users and driver, nullable flags for
 * deleted, debit, paid, delivered and reserved states, and integer percents and prices for
 * discount, tax, service tax, delivery and rounding. Its line items are kept in FactureContainers.
 * Status and FacturePayOffType are read-only values worked out from those flags and ids. Clone
 * produces an independent copy: it copies scalar fields, deep-clones the container lines, Member
 * and Driver, and shares the other referenced objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.Model.Discount.Enums;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Model.Sales.EntityModels
{
	[Table("FACTURE")]
	public class Facture : ICloneable
	{
		/// <summary>
		/// Starts with an empty set, so a new facture can take lines, and Clone can iterate
		/// FactureContainers, without a null check.
		/// </summary>
		public Facture()
		{
			this.FactureContainers = new HashSet<FactureContainer>();
		}

		#region properties

		[Key]
		[Column("FACTURE_ID")]
		public int Id { get; set; }
		[Column("USERS_ID")]
		public int? UserId { get; set; }
		[Column("MEMBER_ID")]
		public int? MemberId { get; set; }
		[Column("FACTURE_DAMPING_IN")]
		public int? DiscountPercent { get; set; }
		/// <summary>
		/// Status checks this flag before any other, so a deleted facture reports IsDeleted
		/// whatever IsDebit or IsPaidOff hold.
		/// </summary>
		[Column("FACTURE_ACCOUNTING_KIND_IN")]
		public bool? IsDeleted { get; set; }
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
		/// <summary>
		/// With no Column attribute, this property maps to a column named after the property. The
		/// same applies to the other unannotated properties below.
		/// </summary>
		public string MiscellaneousMemberName { get; set; }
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
		/// <summary>
		/// Navigation for ReservationId. Clone copies the id but leaves this reference null on the
		/// copy.
		/// </summary>
		public virtual Reservation Reservation { get; set; }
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
		[Column("FACTURE_WARE_TOTAL_PRICE_IN")]
		public int? WaresTotalPrice { get; set; }
		[Column("FACTURE_DESCRIPTIION_TOTAL_PRICE_IN")]
		public int? DescriptionsTotalPrice { get; set; }
		[Column("FACTURE_SERVICE_TAX_PRICE_IN")]
        public int? ServiceTaxPrice { get; set; }
		[Column("FACTURE_TAX_PRICE_IN")]
        public int? TaxPrice { get; set; }
		[Column("FACTURE_PRICE_ROUND_AMOUNT_IN")]
        public int? RoundedPrice { get; set; }
        /// <summary>
        /// Marked Computed, so the database supplies this value: EF reads it back after saves and
        /// does not write what is set here. Clone still copies the in-memory value.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		[Column("FACTURE_TOTAL_PRICE_IN")]
		public int? TotalPrice { get; set; }
        [Column("FACTURE_HAS_DISCOUNT_GROUP_BL")]
        public bool? HasDiscountGroup { get; set; }
        [Column("SOURCE_TYPE_ID")]
		public int? SourceTypeId { get; set; }
        [Column("SERVER_ID")]
		public int? ServerId { get; set; }
        [Column("FACTURE_PAYOFF_USER_ID")]
        public int? PayoffUserId { get; set; }
        /// <summary>
        /// Navigation for PayoffUserId. Clone copies the id but not this object.
        /// </summary>
        public virtual User PayoffUser { get; set; }
        [Column("FACTURE_INOUT_KIND_IN")]
        private int? InOutKind { get; set; }
        [Column("FACTURE_EXTRA_PAYMENT_IN")]
        public int? ExtraPaymentPrice { get; set; }
        [Column("FACTURE_KitchenDescription_VC")]
        public string KitchenDescription { get; set; }
        [Column("FACTURE_Total_PRINT_NO_IN")]
        public int? TotalPrint { get; set; }
        public int? GuestCount { get; set; }
		public int? BranchId { get; set; }
		/// <summary>
		/// Clone copies BranchId but leaves this navigation null.
		/// </summary>
		public Branch Branch { get; set; }
		public int? BranchEntityId { get; set; }
		public int? DeliveryPaymentDiscountPrice { get; set; }
        public int? DeliveryPaymentTaxPrice { get; set; }
		public int? WareDefaultDiscountTotalPrice { get; set; }
        public DiscountSourceType? DiscountSourceTypeId { get; set; }
        public int? DebitAmount { get; set; }
		public int? FactureNumber { get; set; }
		public int? DeleteUserId { get; set; }
		/// <summary>
		/// Clone copies DeleteUserId but leaves this navigation null.
		/// </summary>
		public virtual User DeleteUser { get; set; }
        [Column("Pager_ID")]
        public int? PagerID { get; set; }
        public DateTime? DeliverTime { get; set; }
        public int? Tip { get; set; }
        /// <summary>
        /// Timestamp makes RowRevision a database-generated concurrency token. An update fails if
        /// the stored row changed after this value was read.
        /// </summary>
        [Timestamp]
        public byte[] RowRevision { get; set; }
        public bool? IsSynced { get; set; }
        public int? MemberAddressId { get; set; }
        public int? MemberPhoneId { get; set; }
        public int? DiscountMasterId { get; set; }
        [Column("LastEditDateTime")]
        public DateTime? LastEditDateTime { get; set; }
        [Column("QrCode")]
        public string QrCode { get; set; }
        #endregion

        public virtual BankPos BankPos { get; set; }
		public virtual CompanyCard CompanyCard { get; set; }
		public virtual ICollection<FactureContainer> FactureContainers { get; set; }
		public virtual FactureSourceType FactureSourceType { get; set; }
		public virtual Member Member { get; set; }
		public virtual User User { get; set; }
		/// <summary>
		/// The key for Driver is FactureOutputId, not a property named after Driver. Clone copies
		/// the id and also clones the Driver object.
		/// </summary>
		[ForeignKey("FactureOutputId")]
		public virtual Driver Driver { get; set; }
		/// <summary>
		/// Pager is keyed by PagerID. Clone copies the id but leaves this navigation null.
		/// </summary>
		[ForeignKey("PagerID")]
		public virtual Pager Pager { get; set; }

		/// <summary>
		/// Returns None if any of IsDeleted, IsDebit or IsPaidOff is null. Otherwise the first true
		/// flag wins, in the order deleted, debit, paid, and IsNoPaid applies when all three are
		/// false. Example: IsDeleted=false, IsDebit=true, IsPaidOff=true gives IsDebit.
		/// </summary>
		public FactureStatus Status
		{
			get
			{
				if (!this.IsDeleted.HasValue || !this.IsDebit.HasValue || !this.IsPaidOff.HasValue) return FactureStatus.None;

				if (this.IsDeleted.Value) return FactureStatus.IsDeleted;
				else if (this.IsDebit.Value) return FactureStatus.IsDebit;
				else if (this.IsPaidOff.Value) return FactureStatus.IsPaidOff;
				else return FactureStatus.IsNoPaid;
			}
		}
		/// <summary>
		/// Returns null unless IsPaidOff is true. Unlike Status, a null IsDebit counts as not debit
		/// here. Checks run in this order: debit, then CompanyCardId, then BankPosId, then cash.
		/// Example: paid, not debit, CompanyCardId=5 and BankPosId=2 gives CompanyCard. The
		/// PaidOffBy price fields are never consulted.
		/// </summary>
		public PayOffType? FacturePayOffType
		{
			get
			{
				if (!this.IsPaidOff.HasValue || !this.IsPaidOff.Value) return null;
				else if (this.IsDebit.HasValue && this.IsDebit.Value) return PayOffType.Debit;
				else if (this.CompanyCardId != null) return PayOffType.CompanyCard;
                else if (this.BankPosId != null) return PayOffType.BankCard;
                else return PayOffType.Cash;
			}
		}

		public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }

		/// <summary>
		/// Assigns each scalar and id one by one. It deep-clones the lines, Member and Driver, and
		/// shares User, BankPos and CompanyCard with the source. Navigations not assigned here,
		/// such as Reservation, Branch, Pager, PayoffUser, DeleteUser, FactureSourceType and
		/// OnlineOrders, stay null on the copy even though their ids are copied.
		/// </summary>
		public object Clone()
		{
			// The constructor gives the copy an empty HashSet of containers. The List built below
			// replaces it.
			Facture clone = new Facture();
			clone.Id = this.Id;
			clone.UserId = this.UserId;
			clone.MemberId = this.MemberId;
			clone.DiscountPercent = this.DiscountPercent;
			clone.IsDeleted = this.IsDeleted;
			clone.ServiceKind = this.ServiceKind;
			clone.Date = this.Date;
			clone.DeleteDate = this.DeleteDate;
			clone.Address = this.Address;
			clone.Descriptions = this.Descriptions;
            clone.MiscellaneousMemberName = this.MiscellaneousMemberName;
			clone.IsPaidOff = this.IsPaidOff;
            clone.DeliveryPaymentPrice = this.DeliveryPaymentPrice;
			clone.ServiceTaxPercent = this.ServiceTaxPercent;
			clone.FactureOutputId = this.FactureOutputId;
			clone.FacturePrintCount = this.FacturePrintCount;
            clone.PayoffDate = this.PayoffDate;
			clone.IsDelivered = this.IsDelivered;
			clone.DeliverDate = this.DeliverDate;
			clone.OrderPrintCount = this.OrderPrintCount;
			clone.IsDebit = this.IsDebit;
			clone.FinancialYearId = this.FinancialYearId;
			clone.DriverSharePrice = this.DriverSharePrice;
			clone.GarconId = this.GarconId;
			clone.TaxPercent = this.TaxPercent;
			clone.IsSavedForAccounting = this.IsSavedForAccounting;
			clone.IsReserved = this.IsReserved;
			clone.ReservationId = this.ReservationId;
            clone.EarnestMoneyPrice = this.EarnestMoneyPrice;
			clone.DiscountPrice = this.DiscountPrice;
			clone.ReadySmsNumber = this.ReadySmsNumber;
			clone.PaidOffByCompanyCardPrice = this.PaidOffByCompanyCardPrice;
            clone.PaidOffByBankPosPrice = this.PaidOffByBankPosPrice;
            clone.BankPosId = this.BankPosId;
			clone.CompanyCardId = this.CompanyCardId;
			clone.WaresTotalPrice = this.WaresTotalPrice;
			clone.DescriptionsTotalPrice = this.DescriptionsTotalPrice;
			clone.ServiceTaxPrice = this.ServiceTaxPrice;
			clone.TaxPrice = this.TaxPrice;
			clone.RoundedPrice = this.RoundedPrice;
			clone.TotalPrice = this.TotalPrice;
            clone.HasDiscountGroup = this.HasDiscountGroup;
            clone.SourceTypeId = this.SourceTypeId;
            clone.ServerId = this.ServerId;
            clone.PayoffUserId = this.PayoffUserId;
            clone.InOutKind = this.InOutKind;
            clone.ExtraPaymentPrice = this.ExtraPaymentPrice;
            clone.KitchenDescription = this.KitchenDescription;
            clone.TotalPrint = this.TotalPrint;
			clone.BranchId = this.BranchId;
			clone.BranchEntityId = this.BranchEntityId;
			clone.DeliveryPaymentDiscountPrice = this.DeliveryPaymentDiscountPrice;
            clone.DeliveryPaymentTaxPrice = this.DeliveryPaymentTaxPrice;
            clone.WareDefaultDiscountTotalPrice = this.WareDefaultDiscountTotalPrice;
            clone.DiscountSourceTypeId = this.DiscountSourceTypeId;
            clone.DebitAmount = this.DebitAmount;
			clone.FactureNumber = this.FactureNumber;
			clone.DeleteUserId = this.DeleteUserId;
            clone.DeliverTime = this.DeliverTime;
            clone.Tip = this.Tip;
            // Array assignment shares the same byte array, so the copy carries the source's
            // concurrency token.
            clone.RowRevision = this.RowRevision;
            clone.IsSynced = this.IsSynced;
            clone.PagerID = this.PagerID;
            clone.MemberAddressId = this.MemberAddressId;
            clone.MemberPhoneId = this.MemberPhoneId;
            clone.DiscountMasterId = this.DiscountMasterId;
            clone.LastEditDateTime = this.LastEditDateTime;
            clone.BankPos = this.BankPos;
			clone.CompanyCard = this.CompanyCard;
            clone.GuestCount = this.GuestCount;

            // The copy's lines go in a List, while a new Facture starts with a HashSet. Each
            // cloned line keeps its own Id and FactureId, so it still refers to the source
            // facture's key.
            List<FactureContainer> containers = new List<FactureContainer>();
			// FactureContainers must not be null here. The constructor ensures this unless a
			// caller has set it to null.
			foreach (var container in this.FactureContainers)
			{
				var containerClone = (FactureContainer)container.Clone();
				containers.Add(containerClone);
			}
			clone.FactureContainers = containers;
            // Member is cloned only when present. The as cast yields null if Member.Clone returns
            // something other than a Member.
            clone.Member = this.Member!=null? this.Member.Clone() as Member:null;
			// User is shared by reference, so changes to it show on both factures.
			clone.User = this.User;
			// Driver gets the same null-guarded clone-and-cast treatment as Member.
			clone.Driver = this.Driver!=null?this.Driver.Clone() as Driver:null;
			return clone;
		}
	}
}
