/*
 * Entity mapped to TempOrder that holds an order header and its item rows. It is either built from
 * a Facture or copied from another TempOrder. The Facture constructor copies header fields, stamps
 * the current time, the given user and name, then builds one TempOrderItem per facture container;
 * each item in turn builds its own TempOrderItemDescription rows. Clone copies every scalar
 * property, clones each item through TempOrderItem.Clone and shares Member by reference. Columns
 * are named through Column attributes, and properties without one map by EF convention to a column
 * of their own name.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Zennenex.POS.Model.Discount.Enums;
    using Zennenex.POS.Model.Members.EntityModels;
    using Zennenex.POS.Model.Sales.Enums;

    [Table("TempOrder")]
    public class TempOrder : ICloneable
    {
        /// <summary>
        /// Starts with an empty item set so that both the Facture constructor and callers can add
        /// items straight away.
        /// </summary>
        public TempOrder()
        {
            this.TempOrderItems = new HashSet<TempOrderItem>();
        }

        /// <summary>
        /// Calls the parameterless constructor first, so TempOrderItems exists before the loop
        /// below fills it. GarconId, TaxPercent, ServerId, DebitAmount, MiscellaneousMemberName,
        /// InOutKind and both print counts are not assigned here and stay null.
        /// </summary>
        public TempOrder(Facture model, int userId ,string fullName) : this()
        {
            // Uses the moment of copying, not any date held on the facture, so Date records when
            // this temp order was made.
            this.Date = DateTime.Now;
            this.FactureNumber = model.FactureNumber;
            this.IsDeleted = model.IsDeleted;
            this.IsDebit = model.IsDebit;
            this.FinancialYearId = model.FinancialYearId;
            // The user comes from the caller rather than from the facture, and the same holds for
            // FullName below.
            this.UserId = userId;
            // Null on the facture becomes false here, so a facture with IsPaidOff null gives a
            // temp order with IsPaidOff false. HasDiscountGroup below follows the same rule.
            this.IsPaidOff = model.IsPaidOff ?? false;
            this.PayoffUserId = model.PayoffUserId;
            this.PayoffDate = model.PayoffDate;
            this.FactureOutputId = model.FactureOutputId;
            this.IsDelivered = model.IsDelivered;
            this.DeliverDate = model.DeliverDate;
            this.DeliveryPaymentPrice = model.DeliveryPaymentPrice;
            this.DescriptionsTotalPrice = model.DescriptionsTotalPrice;
            this.DiscountPrice = model.DiscountPrice;
            this.DiscountPercent = model.DiscountPercent;
            // A missing extra payment becomes 0 rather than null. For example, null on the facture
            // gives ExtraPaymentPrice 0.
            this.ExtraPaymentPrice = model.ExtraPaymentPrice ?? 0;
            this.ServiceTaxPercent = model.ServiceTaxPercent;
            this.ReservationId = model.ReservationId;
            this.BankPosId = model.BankPosId;
            this.CompanyCardId = model.CompanyCardId;
            this.SourceTypeId = model.SourceTypeId;
            this.BranchId = model.BranchId;
            this.BranchEntityId = model.BranchEntityId;
            this.DeliveryPaymentDiscountPrice = model.DeliveryPaymentDiscountPrice;
            this.DeliveryPaymentTaxPrice = model.DeliveryPaymentTaxPrice;
            this.WareDefaultDiscountTotalPrice = model.WareDefaultDiscountTotalPrice;
            this.DiscountSourceTypeId = model.DiscountSourceTypeId;
            this.DeleteDate = model.DeleteDate;
            this.Address = model.Address;
            this.Descriptions = model.Descriptions;
            this.ReadySmsNumber = model.ReadySmsNumber;
            this.TotalPrint = model.TotalPrint;
            this.KitchenDescription = model.KitchenDescription;
            this.DeliverTime = model.DeliverTime;
            this.DeleteUserId = model.DeleteUserId;
            this.DriverSharePrice = model.DriverSharePrice;
            this.HasDiscountGroup = model.HasDiscountGroup ?? false;
            this.IsReserved = model.IsReserved;
            this.IsSavedForAccounting = model.IsSavedForAccounting;
            this.MemberId = model.MemberId;
            this.PaidOffByBankPosPrice = model.PaidOffByBankPosPrice;
            this.PaidOffByCompanyCardPrice = model.PaidOffByCompanyCardPrice;
            this.ServiceKind = model.ServiceKind;
            this.ServiceTaxPrice = model.ServiceTaxPrice;
            this.TaxPrice = model.TaxPrice;
            this.EarnestMoneyPrice = model.EarnestMoneyPrice;
            this.WaresTotalPrice = model.WaresTotalPrice;
            this.RoundedPrice = model.RoundedPrice;
            this.MemberId = model.MemberId;
            this.FactureOutputId = model.FactureOutputId;
            // Only an in-memory value, because the column is marked as computed further down.
            this.TotalPrice = model.TotalPrice;
            this.FullName = fullName;
            // The temp order reuses the facture's Id as its own key, so a facture with Id 42
            // yields TempOrder 42.
            this.Id = model.Id;
            // FactureContainers must not be null, or the foreach throws. Each item receives
            // model.Id as its TempOrderId, so for facture 42 with three containers all three items
            // carry TempOrderId 42.
            foreach (var item in model.FactureContainers)
            {
                var tempOrderItem = new TempOrderItem(item, model.Id);
                this.TempOrderItems.Add(tempOrderItem);
            }
        }

        [Key]
        public int Id { get; set; }

        [Column("USERS_ID")]
        public int? UserId { get; set; }

        [Column("MEMBER_ID")]
        public int? MemberId { get; set; }

        [Column("FACTURE_DAMPING_IN")]
        public int? DiscountPercent { get; set; }

        [Column("FACTURE_ACCOUNTING_KIND_IN")]
        public bool? IsDeleted { get; set; }

        /// <summary>
        /// Nullable enum, stored as its underlying integer value, with null meaning no service kind
        /// is set.
        /// </summary>
        [Column("FACTURE_SERVICE_KIND_IN")]
        public ServiceType? ServiceKind { get; set; }

        [Column("FACTURE_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        [Column("FACTURE_DEL_TIMEDATE_DT")]
        public DateTime? DeleteDate { get; set; }

        /// <summary>
        /// StringLength caps this at 1000 characters for EF validation and column size, and
        /// Descriptions below has the same cap.
        /// </summary>
        [StringLength(1000)]
        [Column("FACTURE_ADDRESS_VC")]
        public string Address { get; set; }

        [StringLength(1000)]
        [Column("FACTURE_DESCRIPTION_VC")]
        public string Descriptions { get; set; }

        /// <summary>
        /// Has no Column attribute, so EF maps it by convention to a column with the property's own
        /// name.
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

        [Column("FACTURE_EARNEST_MONEY_IN")]
        public int? EarnestMoneyPrice { get; set; }

        [Column("FACTURE_DAMPING_PRICE_IN")]
        public int? DiscountPrice { get; set; }

        /// <summary>
        /// Limited to 20 characters.
        /// </summary>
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
        /// Computed means EF leaves this column out of inserts and updates and reads the stored
        /// value back after saving. Values set by the constructors or by Clone are therefore never
        /// written.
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
        /// Private, so only code inside this class can read or set it. Clone copies it, while the
        /// Facture constructor leaves it null.
        /// </summary>
        [Column("FACTURE_INOUT_KIND_IN")]
        private int? InOutKind { get; set; }

        [Column("FACTURE_EXTRA_PAYMENT_IN")]
        public int? ExtraPaymentPrice { get; set; }

        [Column("FACTURE_KitchenDescription_VC")]
        public string KitchenDescription { get; set; }

        [Column("FACTURE_Total_PRINT_NO_IN")]
        public int? TotalPrint { get; set; }

        /// <summary>
        /// From here down, properties carry no Column attribute and map by convention to columns
        /// named after themselves.
        /// </summary>
        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public int? DeliveryPaymentDiscountPrice { get; set; }

        public int? DeliveryPaymentTaxPrice { get; set; }

        public int? WareDefaultDiscountTotalPrice { get; set; }

        /// <summary>
        /// Nullable enum, stored as an integer.
        /// </summary>
        public DiscountSourceType? DiscountSourceTypeId { get; set; }

        public int? DebitAmount { get; set; }

        public int? FactureNumber { get; set; }

        public int? DeleteUserId { get; set; }

        public DateTime? DeliverTime { get; set; }

        public string FullName { get; set; }

        /// <summary>
        /// Virtual so EF can override it with a lazy-loading proxy when that is enabled. The
        /// collection starts as a HashSet, but Clone replaces it with a List.
        /// </summary>
        public virtual ICollection<TempOrderItem> TempOrderItems { get; set; }

        /// <summary>
        /// Paired with MemberId by EF naming convention.
        /// </summary>
        public virtual Member Member { get; set; }

        #region Implementation of ICloneable

        /// <summary>
        /// Builds a new TempOrder and copies all scalar properties one by one, including the key
        /// Id. A clone attached to the same context as its source would therefore clash on the key.
        /// </summary>
        public object Clone()
        {
            var newTempOrder = new TempOrder();
            newTempOrder.Id = Id;
            newTempOrder.FullName = FullName;
            newTempOrder.UserId = UserId;
            newTempOrder.MemberId = MemberId;
            newTempOrder.DiscountPercent = DiscountPercent;
            newTempOrder.IsDeleted = IsDeleted;
            newTempOrder.ServiceKind = ServiceKind;
            newTempOrder.Date = Date;
            newTempOrder.DeleteDate = DeleteDate;
            newTempOrder.Address = Address;
            newTempOrder.Descriptions = Descriptions;
            newTempOrder.MiscellaneousMemberName = MiscellaneousMemberName;
            newTempOrder.IsPaidOff = IsPaidOff;
            newTempOrder.DeliveryPaymentPrice = DeliveryPaymentPrice;
            newTempOrder.ServiceTaxPercent = ServiceTaxPercent;
            newTempOrder.FactureOutputId = FactureOutputId;
            newTempOrder.FacturePrintCount = FacturePrintCount;
            newTempOrder.PayoffDate = PayoffDate;
            newTempOrder.IsDelivered = IsDelivered;
            newTempOrder.DeliverDate = DeliverDate;
            newTempOrder.OrderPrintCount = OrderPrintCount;
            newTempOrder.IsDebit = IsDebit;
            newTempOrder.FinancialYearId = FinancialYearId;
            newTempOrder.DriverSharePrice = DriverSharePrice;
            newTempOrder.GarconId = GarconId;
            newTempOrder.TaxPercent = TaxPercent;
            newTempOrder.IsSavedForAccounting = IsSavedForAccounting;
            newTempOrder.IsReserved = IsReserved;
            newTempOrder.ReservationId = ReservationId;
            newTempOrder.EarnestMoneyPrice = EarnestMoneyPrice;
            newTempOrder.DiscountPrice = DiscountPrice;
            newTempOrder.ReadySmsNumber = ReadySmsNumber;
            newTempOrder.PaidOffByCompanyCardPrice = PaidOffByCompanyCardPrice;
            newTempOrder.PaidOffByBankPosPrice = PaidOffByBankPosPrice;
            newTempOrder.BankPosId = BankPosId;
            newTempOrder.CompanyCardId = CompanyCardId;
            newTempOrder.WaresTotalPrice = WaresTotalPrice;
            newTempOrder.DescriptionsTotalPrice = DescriptionsTotalPrice;
            newTempOrder.ServiceTaxPrice = ServiceTaxPrice;
            newTempOrder.TaxPrice = TaxPrice;
            newTempOrder.RoundedPrice = RoundedPrice;
            newTempOrder.TotalPrice = TotalPrice;
            newTempOrder.HasDiscountGroup = HasDiscountGroup;
            newTempOrder.SourceTypeId = SourceTypeId;
            newTempOrder.ServerId = ServerId;
            newTempOrder.PayoffUserId = PayoffUserId;
            newTempOrder.InOutKind = InOutKind;
            newTempOrder.ExtraPaymentPrice = ExtraPaymentPrice;
            newTempOrder.KitchenDescription = KitchenDescription;
            newTempOrder.TotalPrint = TotalPrint;
            newTempOrder.BranchId = BranchId;
            newTempOrder.BranchEntityId = BranchEntityId;
            newTempOrder.DeliveryPaymentDiscountPrice = DeliveryPaymentDiscountPrice;
            newTempOrder.DeliveryPaymentTaxPrice = DeliveryPaymentTaxPrice;
            newTempOrder.WareDefaultDiscountTotalPrice = WareDefaultDiscountTotalPrice;
            newTempOrder.DiscountSourceTypeId = DiscountSourceTypeId;
            newTempOrder.DebitAmount = DebitAmount;
            newTempOrder.FactureNumber = FactureNumber;
            newTempOrder.DeleteUserId = DeleteUserId;
            newTempOrder.DeliverTime = DeliverTime;

            // Each item is copied through its own Clone, so the new order gets distinct item
            // objects. Those items still share their description collections and Ware with the
            // source items.
            var tempOrderItems = new List<TempOrderItem>();
            foreach (var item in TempOrderItems)
            {
                tempOrderItems.Add((TempOrderItem)item.Clone());
            }

            // Replaces the empty HashSet made by the constructor with the cloned list.
            newTempOrder.TempOrderItems = tempOrderItems;
            // Member is shared, not copied, so edits to it through the clone show on the source.
            newTempOrder.Member = Member;
            return newTempOrder;
        }

        #endregion
    }
}
