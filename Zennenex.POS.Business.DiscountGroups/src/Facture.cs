/*
 * Maps one Facture row of the PosModel entity model onto an Entity Framework EntityObject, so the
 * object context can query, track and save it, and data contract serialization can carry it. Each
 * scalar property keeps its value in a private backing field. Every write goes through
 * ReportPropertyChanging, then StructuralObject.SetValidValue, then ReportPropertyChanged, so the
 * context sees the old value before the new one is stored. The static factory fills only the key
 * and leaves every other column null. The three navigation properties hold no fields; they read
 * and write through the entity's RelationshipManager, using relationship and role names that must
 * match the model.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zennenex.POS.Business
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="Facture")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Facture : EntityObject
    {
        /// <summary>
        /// Backing field for the entity key and the only non-nullable field, so it holds 0 until a
        /// key is assigned.
        /// </summary>
        private int _Id;
        /// <summary>
        /// Every field from here on is a Nullable or a string, so null stands for a database NULL
        /// and is distinct from 0, false or an empty value.
        /// </summary>
        private Nullable<int> _BranchId;
        private Nullable<int> _UserId;
        /// <summary>
        /// Held as a whole-number int with no range check anywhere in this class, so 150 or -5
        /// would be stored exactly as given.
        /// </summary>
        private Nullable<int> _DiscountPercent;
        private Nullable<bool> _IsSaleFacture;
        private Nullable<int> _ServiceKind;
        /// <summary>
        /// The DateTime? fields (_Date, _DeleteDate, _PayoffDate, _DeliverDate) are written only
        /// through their own setters; no flag setter in this class fills in a matching date.
        /// </summary>
        private Nullable<global::System.DateTime> _Date;
        private Nullable<global::System.DateTime> _DeleteDate;
        /// <summary>
        /// The string fields (_Address, _Descriptions, _ReadySmsNumber) accept null through their
        /// setters, and this class applies no length or format check to them.
        /// </summary>
        private string _Address;
        private string _Descriptions;
        private Nullable<bool> _IsPaidOff;
        /// <summary>
        /// Each amount field is an int?, so amounts have no fractional part. Sums that callers
        /// build from them follow C# lifted arithmetic: 5000 + null is null, not 5000.
        /// </summary>
        private Nullable<int> _ExtraPaymentPrice;
        private Nullable<int> _DeliveryPrice;
        private Nullable<int> _ServiceTaxPercent;
        private Nullable<int> _FactureOutputId;
        /// <summary>
        /// Print counters start as null, not 0, on a new Facture, because only Id is set at
        /// creation.
        /// </summary>
        private Nullable<int> _FacturePrintCount;
        private Nullable<global::System.DateTime> _PayoffDate;
        private Nullable<bool> _IsDelivered;
        private Nullable<global::System.DateTime> _DeliverDate;
        private Nullable<int> _OrderPrintCount;
        private Nullable<bool> _IsDebit;
        private Nullable<int> _FinancialYearId;
        private Nullable<int> _DriverSharePrice;
        private Nullable<int> _GarconId;
        private Nullable<int> _TaxPercent;
        private Nullable<bool> _IsAccountingSaved;
        private Nullable<bool> _IsReserved;
        private Nullable<int> _ReservationId;
        private Nullable<int> _ReservationEarnestMoney;
        private Nullable<int> _DiscountPrice;
        private string _ReadySmsNumber;
        private Nullable<int> _PaidOffByCompanyCardPrice;
        private Nullable<int> _PaidOffByBankPosPrice;
        private Nullable<int> _BankPosId;
        private Nullable<int> _CompanyCardId;
        /// <summary>
        /// Stored totals such as this one are plain columns; nothing in this class recomputes them
        /// when the parts they might sum change.
        /// </summary>
        private Nullable<int> _WaresTotalPrice;
        private Nullable<int> _DescriptionsTotalPrice;
        private Nullable<int> _ServiceTaxPrice;
        private Nullable<int> _TaxPrice;
        private Nullable<int> _RoundedPrice;
        private Nullable<int> _TotalPrice;
        private Nullable<bool> _HasDiscountGroup;
        private Nullable<int> _SOURCE_TYPE_ID;
        private Nullable<int> _SERVER_ID;
        private Nullable<int> _FACTURE_PAYOFF_USER_ID;
        /// <summary>
        /// Separate from _BranchId, with its own property and column; writing one never changes the
        /// other.
        /// </summary>
        private Nullable<int> _BranchId1;
        private Nullable<int> _BranchEntityId;
        private Nullable<int> _DeliveryPaymentDiscountPrice;
        private Nullable<int> _DeliveryPaymentTaxPrice;
        private Nullable<int> _WareDefaultDiscountTotalPrice;
        private Nullable<int> _DiscountSourceTypeId;
        /// <summary>
        /// Create a new Facture object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static Facture CreateFacture(int id)
        {
            // The object starts detached from any context, and every field except the key keeps
            // its default: null for all Nullable and string fields.
            Facture facture = new Facture();
            // Goes through the Id property, not the field, so the change events fire.
            // CreateFacture(42) reports one Id change from 0 to 42, while CreateFacture(0) reports
            // nothing because the setter's guard sees 0 == 0.
            facture.Id = id;
            return facture;
        }

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter carries this equality guard. Writing the same key again
                // reports nothing, but a different value on an entity the context already tracks
                // is refused by Entity Framework, because key properties cannot change once
                // attached.
                if (_Id != value)
                {
                    // Changing has to run before the field is written so the state manager can
                    // capture the original value; Changed after the write then records the new
                    // one.
                    ReportPropertyChanging("Id");
                    // For a plain int, SetValidValue returns the value unchanged; the call keeps
                    // the same write pattern as every nullable setter.
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> BranchId
        {
            get
            {
                return _BranchId;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the value already
                // held still raises PropertyChanging and PropertyChanged and reports a change to
                // the tracker. Every scalar setter after this one follows the same unguarded
                // pattern.
                ReportPropertyChanging("BranchId");
                // For Nullable<int>, SetValidValue lets null through, which matches IsNullable =
                // true on the attribute, so clearing the branch means assigning null.
                _BranchId = StructuralObject.SetValidValue(value, "BranchId");
                ReportPropertyChanged("BranchId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // Both report calls name the mapped property by string. All three "UserId"
                // literals in this setter have to stay equal to the property name in PosModel, or
                // the change is reported against the wrong member.
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DiscountPercent
        {
            get
            {
                return _DiscountPercent;
            }
            set
            {
                // No clamping or validation happens here; the percent is kept exactly as assigned
                // and is never checked against DiscountPrice.
                ReportPropertyChanging("DiscountPercent");
                _DiscountPercent = StructuralObject.SetValidValue(value, "DiscountPercent");
                ReportPropertyChanged("DiscountPercent");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> IsSaleFacture
        {
            get
            {
                // Returns a three-state value: true, false, or null when never set. Callers
                // compare with == true, because reading .Value or casting a null bool? to bool
                // throws InvalidOperationException.
                return _IsSaleFacture;
            }
            set
            {
                ReportPropertyChanging("IsSaleFacture");
                _IsSaleFacture = StructuralObject.SetValidValue(value, "IsSaleFacture");
                ReportPropertyChanged("IsSaleFacture");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> ServiceKind
        {
            get
            {
                return _ServiceKind;
            }
            set
            {
                ReportPropertyChanging("ServiceKind");
                // Stored as a bare int?; this class does not limit which numbers are valid kinds.
                _ServiceKind = StructuralObject.SetValidValue(value, "ServiceKind");
                ReportPropertyChanged("ServiceKind");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Date
        {
            get
            {
                return _Date;
            }
            set
            {
                ReportPropertyChanging("Date");
                // The date is stored as assigned, and writing it does not touch DeleteDate,
                // PayoffDate or DeliverDate.
                _Date = StructuralObject.SetValidValue(value, "Date");
                ReportPropertyChanged("Date");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DeleteDate
        {
            get
            {
                return _DeleteDate;
            }
            set
            {
                ReportPropertyChanging("DeleteDate");
                // Writing this date only reports a property change; it does not mark the entity as
                // Deleted or detach it from the context.
                _DeleteDate = StructuralObject.SetValidValue(value, "DeleteDate");
                ReportPropertyChanged("DeleteDate");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                ReportPropertyChanging("Address");
                // The true argument allows null. With false, SetValidValue would throw
                // ConstraintException on a null string instead of storing it.
                _Address = StructuralObject.SetValidValue(value, true, "Address");
                ReportPropertyChanged("Address");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Descriptions
        {
            get
            {
                return _Descriptions;
            }
            set
            {
                ReportPropertyChanging("Descriptions");
                // Same nullable-string rule as Address; no length limit is applied in this setter.
                _Descriptions = StructuralObject.SetValidValue(value, true, "Descriptions");
                ReportPropertyChanged("Descriptions");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> IsPaidOff
        {
            get
            {
                return _IsPaidOff;
            }
            set
            {
                ReportPropertyChanging("IsPaidOff");
                // Independent of PayoffDate and FACTURE_PAYOFF_USER_ID. Marking a facture paid off
                // here leaves those null unless the caller sets them too.
                _IsPaidOff = StructuralObject.SetValidValue(value, "IsPaidOff");
                ReportPropertyChanged("IsPaidOff");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> ExtraPaymentPrice
        {
            get
            {
                return _ExtraPaymentPrice;
            }
            set
            {
                ReportPropertyChanging("ExtraPaymentPrice");
                // If this is null, a caller's sum such as TotalPrice + ExtraPaymentPrice becomes
                // null. Coalescing with ?? 0 keeps a figure: 20000 + (null ?? 0) is 20000.
                _ExtraPaymentPrice = StructuralObject.SetValidValue(value, "ExtraPaymentPrice");
                ReportPropertyChanged("ExtraPaymentPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DeliveryPrice
        {
            get
            {
                return _DeliveryPrice;
            }
            set
            {
                ReportPropertyChanging("DeliveryPrice");
                // Stored as given; DeliveryPaymentDiscountPrice and DeliveryPaymentTaxPrice are
                // separate columns that this setter does not adjust.
                _DeliveryPrice = StructuralObject.SetValidValue(value, "DeliveryPrice");
                ReportPropertyChanged("DeliveryPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> ServiceTaxPercent
        {
            get
            {
                return _ServiceTaxPercent;
            }
            set
            {
                ReportPropertyChanging("ServiceTaxPercent");
                // The percent and ServiceTaxPrice are kept apart. Setting 10 here on a 20000
                // facture does not put 2000 into ServiceTaxPrice; the caller has to assign it.
                _ServiceTaxPercent = StructuralObject.SetValidValue(value, "ServiceTaxPercent");
                ReportPropertyChanged("ServiceTaxPercent");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> FactureOutputId
        {
            get
            {
                return _FactureOutputId;
            }
            set
            {
                ReportPropertyChanging("FactureOutputId");
                _FactureOutputId = StructuralObject.SetValidValue(value, "FactureOutputId");
                ReportPropertyChanged("FactureOutputId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> FacturePrintCount
        {
            get
            {
                return _FacturePrintCount;
            }
            set
            {
                ReportPropertyChanging("FacturePrintCount");
                // Incrementing needs care with null. FacturePrintCount++ on null stays null, since
                // lifted ++ yields null, while (FacturePrintCount ?? 0) + 1 turns null into 1 and
                // 2 into 3. Either way the write passes through this setter and is reported.
                _FacturePrintCount = StructuralObject.SetValidValue(value, "FacturePrintCount");
                ReportPropertyChanged("FacturePrintCount");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PayoffDate
        {
            get
            {
                return _PayoffDate;
            }
            set
            {
                ReportPropertyChanging("PayoffDate");
                // Only records the moment of payoff; it does not set IsPaidOff.
                _PayoffDate = StructuralObject.SetValidValue(value, "PayoffDate");
                ReportPropertyChanged("PayoffDate");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> IsDelivered
        {
            get
            {
                return _IsDelivered;
            }
            set
            {
                ReportPropertyChanging("IsDelivered");
                // The flag and DeliverDate are separate columns; setting IsDelivered to true
                // leaves DeliverDate null unless it is assigned as well.
                _IsDelivered = StructuralObject.SetValidValue(value, "IsDelivered");
                ReportPropertyChanged("IsDelivered");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DeliverDate
        {
            get
            {
                return _DeliverDate;
            }
            set
            {
                ReportPropertyChanging("DeliverDate");
                _DeliverDate = StructuralObject.SetValidValue(value, "DeliverDate");
                ReportPropertyChanged("DeliverDate");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> OrderPrintCount
        {
            get
            {
                return _OrderPrintCount;
            }
            set
            {
                ReportPropertyChanging("OrderPrintCount");
                // A counter separate from FacturePrintCount; incrementing one never changes the
                // other, and the same null rule applies to both.
                _OrderPrintCount = StructuralObject.SetValidValue(value, "OrderPrintCount");
                ReportPropertyChanged("OrderPrintCount");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> IsDebit
        {
            get
            {
                return _IsDebit;
            }
            set
            {
                ReportPropertyChanging("IsDebit");
                // A three-state flag like the others: null is neither true nor false.
                _IsDebit = StructuralObject.SetValidValue(value, "IsDebit");
                ReportPropertyChanged("IsDebit");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> FinancialYearId
        {
            get
            {
                return _FinancialYearId;
            }
            set
            {
                ReportPropertyChanging("FinancialYearId");
                // Plain foreign-key-like number with no navigation property in this class, so no
                // related entity is loaded or checked when it is written.
                _FinancialYearId = StructuralObject.SetValidValue(value, "FinancialYearId");
                ReportPropertyChanged("FinancialYearId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DriverSharePrice
        {
            get
            {
                return _DriverSharePrice;
            }
            set
            {
                ReportPropertyChanging("DriverSharePrice");
                _DriverSharePrice = StructuralObject.SetValidValue(value, "DriverSharePrice");
                ReportPropertyChanged("DriverSharePrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> GarconId
        {
            get
            {
                return _GarconId;
            }
            set
            {
                ReportPropertyChanging("GarconId");
                _GarconId = StructuralObject.SetValidValue(value, "GarconId");
                ReportPropertyChanged("GarconId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> TaxPercent
        {
            get
            {
                return _TaxPercent;
            }
            set
            {
                ReportPropertyChanging("TaxPercent");
                // The percent is stored apart from TaxPrice, so changing it does not recompute the
                // stored tax amount.
                _TaxPercent = StructuralObject.SetValidValue(value, "TaxPercent");
                ReportPropertyChanged("TaxPercent");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> IsAccountingSaved
        {
            get
            {
                return _IsAccountingSaved;
            }
            set
            {
                ReportPropertyChanging("IsAccountingSaved");
                // Written like any other flag. Setting it does not save anything by itself; the
                // context persists the change only on its own save.
                _IsAccountingSaved = StructuralObject.SetValidValue(value, "IsAccountingSaved");
                ReportPropertyChanged("IsAccountingSaved");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> IsReserved
        {
            get
            {
                return _IsReserved;
            }
            set
            {
                ReportPropertyChanging("IsReserved");
                // IsReserved, ReservationId and ReservationEarnestMoney are set one by one, and no
                // setter here keeps them consistent with each other.
                _IsReserved = StructuralObject.SetValidValue(value, "IsReserved");
                ReportPropertyChanged("IsReserved");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> ReservationId
        {
            get
            {
                return _ReservationId;
            }
            set
            {
                ReportPropertyChanging("ReservationId");
                _ReservationId = StructuralObject.SetValidValue(value, "ReservationId");
                ReportPropertyChanged("ReservationId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> ReservationEarnestMoney
        {
            get
            {
                return _ReservationEarnestMoney;
            }
            set
            {
                ReportPropertyChanging("ReservationEarnestMoney");
                _ReservationEarnestMoney = StructuralObject.SetValidValue(value, "ReservationEarnestMoney");
                ReportPropertyChanged("ReservationEarnestMoney");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DiscountPrice
        {
            get
            {
                return _DiscountPrice;
            }
            set
            {
                ReportPropertyChanging("DiscountPrice");
                // Both DiscountPercent and DiscountPrice can hold values at once; this class does
                // not pick one or derive one from the other.
                _DiscountPrice = StructuralObject.SetValidValue(value, "DiscountPrice");
                ReportPropertyChanged("DiscountPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string ReadySmsNumber
        {
            get
            {
                return _ReadySmsNumber;
            }
            set
            {
                ReportPropertyChanging("ReadySmsNumber");
                // A nullable string stored as given, with no check on its contents.
                _ReadySmsNumber = StructuralObject.SetValidValue(value, true, "ReadySmsNumber");
                ReportPropertyChanged("ReadySmsNumber");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> PaidOffByCompanyCardPrice
        {
            get
            {
                return _PaidOffByCompanyCardPrice;
            }
            set
            {
                ReportPropertyChanging("PaidOffByCompanyCardPrice");
                // A payment portion kept apart from TotalPrice. With TotalPrice 30000, company
                // card 10000 and bank POS 15000, nothing here flags the 5000 left over.
                _PaidOffByCompanyCardPrice = StructuralObject.SetValidValue(value, "PaidOffByCompanyCardPrice");
                ReportPropertyChanged("PaidOffByCompanyCardPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> PaidOffByBankPosPrice
        {
            get
            {
                return _PaidOffByBankPosPrice;
            }
            set
            {
                ReportPropertyChanging("PaidOffByBankPosPrice");
                // Stored independently of PaidOffByCompanyCardPrice and IsPaidOff; their sum is
                // not validated.
                _PaidOffByBankPosPrice = StructuralObject.SetValidValue(value, "PaidOffByBankPosPrice");
                ReportPropertyChanged("PaidOffByBankPosPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> BankPosId
        {
            get
            {
                return _BankPosId;
            }
            set
            {
                ReportPropertyChanging("BankPosId");
                // A bare id with no navigation property here, so the related POS record is never
                // loaded or checked on write.
                _BankPosId = StructuralObject.SetValidValue(value, "BankPosId");
                ReportPropertyChanged("BankPosId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> CompanyCardId
        {
            get
            {
                return _CompanyCardId;
            }
            set
            {
                ReportPropertyChanging("CompanyCardId");
                // Pairs with PaidOffByCompanyCardPrice by name only; the code does not tie the two
                // together.
                _CompanyCardId = StructuralObject.SetValidValue(value, "CompanyCardId");
                ReportPropertyChanged("CompanyCardId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> WaresTotalPrice
        {
            get
            {
                return _WaresTotalPrice;
            }
            set
            {
                ReportPropertyChanging("WaresTotalPrice");
                // Stored, not derived: adding or changing items elsewhere leaves this value as it
                // was until a caller assigns a new total.
                _WaresTotalPrice = StructuralObject.SetValidValue(value, "WaresTotalPrice");
                ReportPropertyChanged("WaresTotalPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DescriptionsTotalPrice
        {
            get
            {
                return _DescriptionsTotalPrice;
            }
            set
            {
                ReportPropertyChanging("DescriptionsTotalPrice");
                _DescriptionsTotalPrice = StructuralObject.SetValidValue(value, "DescriptionsTotalPrice");
                ReportPropertyChanged("DescriptionsTotalPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> ServiceTaxPrice
        {
            get
            {
                return _ServiceTaxPrice;
            }
            set
            {
                ReportPropertyChanging("ServiceTaxPrice");
                _ServiceTaxPrice = StructuralObject.SetValidValue(value, "ServiceTaxPrice");
                ReportPropertyChanged("ServiceTaxPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> TaxPrice
        {
            get
            {
                return _TaxPrice;
            }
            set
            {
                ReportPropertyChanging("TaxPrice");
                _TaxPrice = StructuralObject.SetValidValue(value, "TaxPrice");
                ReportPropertyChanged("TaxPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> RoundedPrice
        {
            get
            {
                return _RoundedPrice;
            }
            set
            {
                ReportPropertyChanging("RoundedPrice");
                // Stored as a separate whole-number column, not computed from TotalPrice.
                _RoundedPrice = StructuralObject.SetValidValue(value, "RoundedPrice");
                ReportPropertyChanged("RoundedPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> TotalPrice
        {
            get
            {
                return _TotalPrice;
            }
            set
            {
                ReportPropertyChanging("TotalPrice");
                // No setter in this class writes TotalPrice as a side effect, so whatever assigns
                // WaresTotalPrice, TaxPrice or the discounts must also assign this.
                _TotalPrice = StructuralObject.SetValidValue(value, "TotalPrice");
                ReportPropertyChanged("TotalPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> HasDiscountGroup
        {
            get
            {
                return _HasDiscountGroup;
            }
            set
            {
                ReportPropertyChanging("HasDiscountGroup");
                // A stored flag independent of DiscountGroupUsages. Setting true adds no usage
                // rows, and adding a usage leaves this flag unchanged.
                _HasDiscountGroup = StructuralObject.SetValidValue(value, "HasDiscountGroup");
                ReportPropertyChanged("HasDiscountGroup");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> SOURCE_TYPE_ID
        {
            get
            {
                return _SOURCE_TYPE_ID;
            }
            set
            {
                ReportPropertyChanging("SOURCE_TYPE_ID");
                // Written like every other nullable int; the upper-case name is the property's own
                // and appears unchanged in both report strings.
                _SOURCE_TYPE_ID = StructuralObject.SetValidValue(value, "SOURCE_TYPE_ID");
                ReportPropertyChanged("SOURCE_TYPE_ID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> SERVER_ID
        {
            get
            {
                return _SERVER_ID;
            }
            set
            {
                ReportPropertyChanging("SERVER_ID");
                // Stored and reported the same way as SOURCE_TYPE_ID, with no link to any other
                // property.
                _SERVER_ID = StructuralObject.SetValidValue(value, "SERVER_ID");
                ReportPropertyChanged("SERVER_ID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> FACTURE_PAYOFF_USER_ID
        {
            get
            {
                return _FACTURE_PAYOFF_USER_ID;
            }
            set
            {
                ReportPropertyChanging("FACTURE_PAYOFF_USER_ID");
                _FACTURE_PAYOFF_USER_ID = StructuralObject.SetValidValue(value, "FACTURE_PAYOFF_USER_ID");
                ReportPropertyChanged("FACTURE_PAYOFF_USER_ID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> BranchId1
        {
            get
            {
                return _BranchId1;
            }
            set
            {
                ReportPropertyChanging("BranchId1");
                // Its report strings name BranchId1, so changes here are tracked apart from
                // BranchId.
                _BranchId1 = StructuralObject.SetValidValue(value, "BranchId1");
                ReportPropertyChanged("BranchId1");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> BranchEntityId
        {
            get
            {
                return _BranchEntityId;
            }
            set
            {
                ReportPropertyChanging("BranchEntityId");
                _BranchEntityId = StructuralObject.SetValidValue(value, "BranchEntityId");
                ReportPropertyChanged("BranchEntityId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DeliveryPaymentDiscountPrice
        {
            get
            {
                return _DeliveryPaymentDiscountPrice;
            }
            set
            {
                ReportPropertyChanging("DeliveryPaymentDiscountPrice");
                // Kept separately from DeliveryPrice and DiscountPrice, and not recomputed when
                // either of them changes.
                _DeliveryPaymentDiscountPrice = StructuralObject.SetValidValue(value, "DeliveryPaymentDiscountPrice");
                ReportPropertyChanged("DeliveryPaymentDiscountPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DeliveryPaymentTaxPrice
        {
            get
            {
                return _DeliveryPaymentTaxPrice;
            }
            set
            {
                ReportPropertyChanging("DeliveryPaymentTaxPrice");
                _DeliveryPaymentTaxPrice = StructuralObject.SetValidValue(value, "DeliveryPaymentTaxPrice");
                ReportPropertyChanged("DeliveryPaymentTaxPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> WareDefaultDiscountTotalPrice
        {
            get
            {
                return _WareDefaultDiscountTotalPrice;
            }
            set
            {
                ReportPropertyChanging("WareDefaultDiscountTotalPrice");
                // Another stored total; the class does not sum item-level discounts into it.
                _WareDefaultDiscountTotalPrice = StructuralObject.SetValidValue(value, "WareDefaultDiscountTotalPrice");
                ReportPropertyChanged("WareDefaultDiscountTotalPrice");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DiscountSourceTypeId
        {
            get
            {
                return _DiscountSourceTypeId;
            }
            set
            {
                ReportPropertyChanging("DiscountSourceTypeId");
                // Stored as a bare int?, separate from DiscountPercent and DiscountPrice.
                _DiscountSourceTypeId = StructuralObject.SetValidValue(value, "DiscountSourceTypeId");
                ReportPropertyChanged("DiscountSourceTypeId");
            }
        }

        #endregion
        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupUsage_FACTURE", "DiscountGroupUsages")]
        public EntityCollection<DiscountGroupUsage> DiscountGroupUsages
        {
            get
            {
                // Returns the collection for the FK_DiscountGroupUsage_FACTURE relationship from
                // this entity's RelationshipManager, so items added to it are tracked as related
                // rows. The property is left out of XML and SOAP serialization but kept as a data
                // member.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupUsage>("PosModel.FK_DiscountGroupUsage_FACTURE", "DiscountGroupUsages");
            }
            set
            {
                // A null assignment is skipped, so it never clears the existing collection; a
                // non-null collection is handed to InitializeRelatedCollection under the same
                // relationship and role names the getter uses.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupUsage>("PosModel.FK_DiscountGroupUsage_FACTURE", "DiscountGroupUsages", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_FACTURE__R5_FACTURE", "FACTURE_CONTAINER")]
        public EntityCollection<FactureContainer> FactureContainers
        {
            get
            {
                // The lookup uses the role name "FACTURE_CONTAINER", not the property name, so
                // that string must match the role in the model for the getter to find the
                // collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FactureContainer>("PosModel.FK_FACTURE__R5_FACTURE", "FACTURE_CONTAINER");
            }
            set
            {
                // As with DiscountGroupUsages, null is skipped and a non-null value is registered
                // with the relationship manager under the same names the getter reads.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FactureContainer>("PosModel.FK_FACTURE__R5_FACTURE", "FACTURE_CONTAINER", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_FACTURE_R7_MEMBER", "MEMBER")]
        public MEMBER Member
        {
            get
            {
                // Reads Value from the MEMBER reference, which is null while no related MEMBER is
                // attached to this entity or loaded into it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_FACTURE_R7_MEMBER", "MEMBER").Value;
            }
            // Assigning Value on the EntityReference links this facture to the given MEMBER;
            // assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_FACTURE_R7_MEMBER", "MEMBER").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MEMBER> MemberReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can check IsLoaded or call Load
                // before reading Member. It shares the relationship and role names the Member
                // property uses.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_FACTURE_R7_MEMBER", "MEMBER");
            }
            set
            {
                // Null is skipped here too; a non-null reference is registered through
                // InitializeRelatedReference under the same relationship and role names.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MEMBER>("PosModel.FK_FACTURE_R7_MEMBER", "MEMBER", value);
                }
            }
        }

        #endregion
    }

    #endregion

}
#pragma warning restore 1591
