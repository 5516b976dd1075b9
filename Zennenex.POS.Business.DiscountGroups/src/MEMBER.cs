/*
 * Represents one MEMBER row of the PosModel entity model as an Entity Framework EntityObject,
 * holding its scalar columns and its links to a discount group, discount group usages, factures
 * and three kinds of member-share records. Each scalar setter wraps the field write between
 * ReportPropertyChanging and ReportPropertyChanged, so an attached object context can save the old
 * value and mark the column modified before SaveChanges. Navigation properties have no fields of
 * their own; they read and write through the RelationshipManager, using association and role names
 * that must match the model. CreateMEMBER builds an instance with only the key set, leaving every
 * other scalar null.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zennenex.POS.Business
{
	/// <summary>
	/// Serializable and DataContract let the object pass through binary and DataContract
	/// serialization. IsReference=true makes the DataContract serializer write each object once and
	/// refer back to it by id, so a member reached again through its discount group or usages does
	/// not loop forever. EdmEntityType binds the class to the MEMBER type in the PosModel
	/// namespace, and those names must match the model metadata.
	/// </summary>
	[Serializable()]
	[DataContract(IsReference=true)]
	[EdmEntityType(NamespaceName="PosModel", Name="MEMBER")]
	public class MEMBER : EntityObject
	{
		/// <summary>
		/// Factory that needs only the non-nullable key, because every other scalar column here
		/// accepts null. The returned object is detached; it is tracked only once the caller adds
		/// it to an object context or attaches it.
		/// </summary>
		public static MEMBER CreateMEMBER(int id)
		{
			// The object initializer goes through the Id setter, so the key passes SetValidValue
			// and the change notifications. With no context attached, only PropertyChanging and
			// PropertyChanged subscribers can see them.
			MEMBER s = new MEMBER()
			{
				Id=id,
			};
			return s;
		}
		#region Primitive Properties
		/// <summary>
		/// Backing field, written only through the property setter so that change tracking sees
		/// each assignment. Writing the field directly changes the value without the context
		/// noticing, and SaveChanges would then leave the column out of the update.
		/// </summary>
		private System.Nullable<int> _ACCOUNT_ID;
		/// <summary>
		/// IsNullable=true agrees with the Nullable&lt;int&gt; type. EntityKeyProperty=false keeps
		/// the column out of the entity's identity, so it may change freely on a tracked entity.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> ACCOUNT_ID
		{
			get
			{
				return _ACCOUNT_ID;
			}
			set
			{
				// Must run before the field changes, because the context saves the current value
				// as the original at this point. Putting it after the assignment would record the
				// new value as the original. The string must be exactly the mapped property name,
				// or the call fails at runtime.
				this.ReportPropertyChanging("ACCOUNT_ID");
				// For a nullable value type SetValidValue returns the value as given. Null is
				// stored as null, and zero or negative numbers pass without a range check.
				_ACCOUNT_ID = StructuralObject.SetValidValue(value, "ACCOUNT_ID");
				// Closes the pair opened above. The setter has no equality guard, unlike Id, so
				// assigning the current value again still raises both notifications.
				this.ReportPropertyChanged("ACCOUNT_ID");
			}
		}
		/// <summary>
		/// A separate column from BranchId and BranchEntityId further down. Each has its own field
		/// and setter, and nothing in this class copies one value into another.
		/// </summary>
		private System.Nullable<int> _BRANCH_ID;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> BRANCH_ID
		{
			get
			{
				return _BRANCH_ID;
			}
			set
			{
				this.ReportPropertyChanging("BRANCH_ID");
				_BRANCH_ID = StructuralObject.SetValidValue(value, "BRANCH_ID");
				this.ReportPropertyChanged("BRANCH_ID");
			}
		}
		/// <summary>
		/// Three-valued: null is distinct from false, so any test on it must decide how an unset
		/// value counts.
		/// </summary>
		private System.Nullable<bool> _COMPOUND_DISCOUNT_ACTIVE_BL;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<bool> COMPOUND_DISCOUNT_ACTIVE_BL
		{
			get
			{
				return _COMPOUND_DISCOUNT_ACTIVE_BL;
			}
			set
			{
				this.ReportPropertyChanging("COMPOUND_DISCOUNT_ACTIVE_BL");
				_COMPOUND_DISCOUNT_ACTIVE_BL = StructuralObject.SetValidValue(value, "COMPOUND_DISCOUNT_ACTIVE_BL");
				this.ReportPropertyChanged("COMPOUND_DISCOUNT_ACTIVE_BL");
			}
		}
		/// <summary>
		/// The COMPOUND_DISCOUNT_* columns are independent nullable fields. No setter checks one
		/// against another, so any combination of them can be stored, whether set or null.
		/// </summary>
		private System.Nullable<int> _COMPOUND_DISCOUNT_DAY_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> COMPOUND_DISCOUNT_DAY_IN
		{
			get
			{
				return _COMPOUND_DISCOUNT_DAY_IN;
			}
			set
			{
				this.ReportPropertyChanging("COMPOUND_DISCOUNT_DAY_IN");
				_COMPOUND_DISCOUNT_DAY_IN = StructuralObject.SetValidValue(value, "COMPOUND_DISCOUNT_DAY_IN");
				this.ReportPropertyChanged("COMPOUND_DISCOUNT_DAY_IN");
			}
		}
		/// <summary>
		/// The setter stores the DateTime unchanged, including its Kind; no conversion to local or
		/// universal time happens here.
		/// </summary>
		private System.Nullable<global::System.DateTime> _COMPOUND_DISCOUNT_LAST_USED_DATE_DT;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<global::System.DateTime> COMPOUND_DISCOUNT_LAST_USED_DATE_DT
		{
			get
			{
				return _COMPOUND_DISCOUNT_LAST_USED_DATE_DT;
			}
			set
			{
				this.ReportPropertyChanging("COMPOUND_DISCOUNT_LAST_USED_DATE_DT");
				_COMPOUND_DISCOUNT_LAST_USED_DATE_DT = StructuralObject.SetValidValue(value, "COMPOUND_DISCOUNT_LAST_USED_DATE_DT");
				this.ReportPropertyChanged("COMPOUND_DISCOUNT_LAST_USED_DATE_DT");
			}
		}
		/// <summary>
		/// Any int is accepted, including 0 and negatives; the setter enforces no bounds.
		/// </summary>
		private System.Nullable<int> _COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN
		{
			get
			{
				return _COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN;
			}
			set
			{
				this.ReportPropertyChanging("COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN");
				_COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN = StructuralObject.SetValidValue(value, "COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN");
				this.ReportPropertyChanged("COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN");
			}
		}
		/// <summary>
		/// No bounds are enforced, so a value such as 150 or -5 is stored exactly as assigned.
		/// </summary>
		private System.Nullable<int> _COMPOUND_DISCOUNT_PERCENT_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> COMPOUND_DISCOUNT_PERCENT_IN
		{
			get
			{
				return _COMPOUND_DISCOUNT_PERCENT_IN;
			}
			set
			{
				this.ReportPropertyChanging("COMPOUND_DISCOUNT_PERCENT_IN");
				_COMPOUND_DISCOUNT_PERCENT_IN = StructuralObject.SetValidValue(value, "COMPOUND_DISCOUNT_PERCENT_IN");
				this.ReportPropertyChanged("COMPOUND_DISCOUNT_PERCENT_IN");
			}
		}
		/// <summary>
		/// An int, so fractional amounts cannot be held; the caller must round or truncate before
		/// assigning.
		/// </summary>
		private System.Nullable<int> _COMPOUND_DISCOUNT_PRICE_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> COMPOUND_DISCOUNT_PRICE_IN
		{
			get
			{
				return _COMPOUND_DISCOUNT_PRICE_IN;
			}
			set
			{
				this.ReportPropertyChanging("COMPOUND_DISCOUNT_PRICE_IN");
				_COMPOUND_DISCOUNT_PRICE_IN = StructuralObject.SetValidValue(value, "COMPOUND_DISCOUNT_PRICE_IN");
				this.ReportPropertyChanged("COMPOUND_DISCOUNT_PRICE_IN");
			}
		}
		/// <summary>
		/// Held as a string, not a DateTime. The setter stores the text unparsed, so no format is
		/// enforced, and any sorting or comparison on it is textual.
		/// </summary>
		private string _EVENT_DATE_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string EVENT_DATE_VC
		{
			get
			{
				return _EVENT_DATE_VC;
			}
			set
			{
				this.ReportPropertyChanging("EVENT_DATE_VC");
				// Passing true as isNullable lets SetValidValue accept null; with false it would
				// throw on null. Empty strings pass either way, and every string setter in this
				// class passes true.
				_EVENT_DATE_VC = StructuralObject.SetValidValue(value, true, "EVENT_DATE_VC");
				this.ReportPropertyChanged("EVENT_DATE_VC");
			}
		}
		private string _EVENT_NAME_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string EVENT_NAME_VC
		{
			get
			{
				return _EVENT_NAME_VC;
			}
			set
			{
				this.ReportPropertyChanging("EVENT_NAME_VC");
				_EVENT_NAME_VC = StructuralObject.SetValidValue(value, true, "EVENT_NAME_VC");
				this.ReportPropertyChanged("EVENT_NAME_VC");
			}
		}
		/// <summary>
		/// A plain nullable int, not a relationship. Unlike the Factures collection below, the
		/// object context does not link it to any Facture object.
		/// </summary>
		private System.Nullable<int> _GIFT_LAST_USED_FACTURE_ID;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> GIFT_LAST_USED_FACTURE_ID
		{
			get
			{
				return _GIFT_LAST_USED_FACTURE_ID;
			}
			set
			{
				this.ReportPropertyChanging("GIFT_LAST_USED_FACTURE_ID");
				_GIFT_LAST_USED_FACTURE_ID = StructuralObject.SetValidValue(value, "GIFT_LAST_USED_FACTURE_ID");
				this.ReportPropertyChanged("GIFT_LAST_USED_FACTURE_ID");
			}
		}
		/// <summary>
		/// A double, so fractional counts such as 2.5 are allowed, and floating-point rounding
		/// applies when the value is added to or compared.
		/// </summary>
		private System.Nullable<double> _GIFT_REMAINER_WARE_COUNT_FL;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<double> GIFT_REMAINER_WARE_COUNT_FL
		{
			get
			{
				return _GIFT_REMAINER_WARE_COUNT_FL;
			}
			set
			{
				this.ReportPropertyChanging("GIFT_REMAINER_WARE_COUNT_FL");
				_GIFT_REMAINER_WARE_COUNT_FL = StructuralObject.SetValidValue(value, "GIFT_REMAINER_WARE_COUNT_FL");
				this.ReportPropertyChanged("GIFT_REMAINER_WARE_COUNT_FL");
			}
		}
		/// <summary>
		/// Free text with no length or format check in the setter.
		/// </summary>
		private string _MEMBER_ACCOUNTING_CODE;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_ACCOUNTING_CODE
		{
			get
			{
				return _MEMBER_ACCOUNTING_CODE;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_ACCOUNTING_CODE");
				_MEMBER_ACCOUNTING_CODE = StructuralObject.SetValidValue(value, true, "MEMBER_ACCOUNTING_CODE");
				this.ReportPropertyChanged("MEMBER_ACCOUNTING_CODE");
			}
		}
		private string _MEMBER_ADDRESS_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_ADDRESS_VC
		{
			get
			{
				return _MEMBER_ADDRESS_VC;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_ADDRESS_VC");
				_MEMBER_ADDRESS_VC = StructuralObject.SetValidValue(value, true, "MEMBER_ADDRESS_VC");
				this.ReportPropertyChanged("MEMBER_ADDRESS_VC");
			}
		}
		/// <summary>
		/// Day, month and year are three separate nullable ints with no date validation. A day of
		/// 31 with a month of 2, or a day with no year, is accepted, and building a DateTime from
		/// such values throws.
		/// </summary>
		private System.Nullable<int> _MEMBER_BIRTHDAY_DAY_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_BIRTHDAY_DAY_IN
		{
			get
			{
				return _MEMBER_BIRTHDAY_DAY_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_BIRTHDAY_DAY_IN");
				_MEMBER_BIRTHDAY_DAY_IN = StructuralObject.SetValidValue(value, "MEMBER_BIRTHDAY_DAY_IN");
				this.ReportPropertyChanged("MEMBER_BIRTHDAY_DAY_IN");
			}
		}
		/// <summary>
		/// Nothing limits this to 1 through 12; the raw int is stored.
		/// </summary>
		private System.Nullable<int> _MEMBER_BIRTHDAY_MONTH_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_BIRTHDAY_MONTH_IN
		{
			get
			{
				return _MEMBER_BIRTHDAY_MONTH_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_BIRTHDAY_MONTH_IN");
				_MEMBER_BIRTHDAY_MONTH_IN = StructuralObject.SetValidValue(value, "MEMBER_BIRTHDAY_MONTH_IN");
				this.ReportPropertyChanged("MEMBER_BIRTHDAY_MONTH_IN");
			}
		}
		/// <summary>
		/// Any int is stored, and it may be null while day and month are set.
		/// </summary>
		private System.Nullable<int> _MEMBER_BIRTHDAY_YEAR_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_BIRTHDAY_YEAR_IN
		{
			get
			{
				return _MEMBER_BIRTHDAY_YEAR_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_BIRTHDAY_YEAR_IN");
				_MEMBER_BIRTHDAY_YEAR_IN = StructuralObject.SetValidValue(value, "MEMBER_BIRTHDAY_YEAR_IN");
				this.ReportPropertyChanged("MEMBER_BIRTHDAY_YEAR_IN");
			}
		}
		/// <summary>
		/// Kept apart from MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN below; no code in this class
		/// compares the two.
		/// </summary>
		private System.Nullable<int> _MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN
		{
			get
			{
				return _MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN");
				_MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN = StructuralObject.SetValidValue(value, "MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN");
				this.ReportPropertyChanged("MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN");
			}
		}
		/// <summary>
		/// Nullable, so a member created through CreateMEMBER has no value here until one is
		/// assigned.
		/// </summary>
		private System.Nullable<global::System.DateTime> _MEMBER_DATE_DT;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<global::System.DateTime> MEMBER_DATE_DT
		{
			get
			{
				return _MEMBER_DATE_DT;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_DATE_DT");
				_MEMBER_DATE_DT = StructuralObject.SetValidValue(value, "MEMBER_DATE_DT");
				this.ReportPropertyChanged("MEMBER_DATE_DT");
			}
		}
		/// <summary>
		/// The setter applies no bounds, so negative values are stored as given.
		/// </summary>
		private System.Nullable<int> _MEMBER_DEFAULT_DISCOUNT_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_DEFAULT_DISCOUNT_IN
		{
			get
			{
				return _MEMBER_DEFAULT_DISCOUNT_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_DEFAULT_DISCOUNT_IN");
				_MEMBER_DEFAULT_DISCOUNT_IN = StructuralObject.SetValidValue(value, "MEMBER_DEFAULT_DISCOUNT_IN");
				this.ReportPropertyChanged("MEMBER_DEFAULT_DISCOUNT_IN");
			}
		}
		/// <summary>
		/// Int-valued, so no fractional part can be kept.
		/// </summary>
		private System.Nullable<int> _MEMBER_DELIVERY_PAYMENT_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_DELIVERY_PAYMENT_IN
		{
			get
			{
				return _MEMBER_DELIVERY_PAYMENT_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_DELIVERY_PAYMENT_IN");
				_MEMBER_DELIVERY_PAYMENT_IN = StructuralObject.SetValidValue(value, "MEMBER_DELIVERY_PAYMENT_IN");
				this.ReportPropertyChanged("MEMBER_DELIVERY_PAYMENT_IN");
			}
		}
		/// <summary>
		/// Stored as text with no length limit in the setter.
		/// </summary>
		private string _MEMBER_DESCRIPTION_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_DESCRIPTION_VC
		{
			get
			{
				return _MEMBER_DESCRIPTION_VC;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_DESCRIPTION_VC");
				_MEMBER_DESCRIPTION_VC = StructuralObject.SetValidValue(value, true, "MEMBER_DESCRIPTION_VC");
				this.ReportPropertyChanged("MEMBER_DESCRIPTION_VC");
			}
		}
		/// <summary>
		/// Null, false and true are three distinct stored states.
		/// </summary>
		private System.Nullable<bool> _MEMBER_DISTANCE_BL;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<bool> MEMBER_DISTANCE_BL
		{
			get
			{
				return _MEMBER_DISTANCE_BL;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_DISTANCE_BL");
				_MEMBER_DISTANCE_BL = StructuralObject.SetValidValue(value, "MEMBER_DISTANCE_BL");
				this.ReportPropertyChanged("MEMBER_DISTANCE_BL");
			}
		}
		/// <summary>
		/// Stored as a nullable int, with no check in the setter.
		/// </summary>
		private System.Nullable<int> _MEMBER_FACTURE_OUTPUT_PRICE_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_FACTURE_OUTPUT_PRICE_IN
		{
			get
			{
				return _MEMBER_FACTURE_OUTPUT_PRICE_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_FACTURE_OUTPUT_PRICE_IN");
				_MEMBER_FACTURE_OUTPUT_PRICE_IN = StructuralObject.SetValidValue(value, "MEMBER_FACTURE_OUTPUT_PRICE_IN");
				this.ReportPropertyChanged("MEMBER_FACTURE_OUTPUT_PRICE_IN");
			}
		}
		/// <summary>
		/// The only non-nullable scalar in the class and the entity key; it is the one value
		/// CreateMEMBER requires.
		/// </summary>
		private int _Id;
		/// <summary>
		/// EntityKeyProperty=true makes the context identify the entity by this value, so two
		/// instances with the same Id cannot both be attached to one context.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=true,IsNullable=false)]
		[DataMember]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// The equality guard turns assigning the same key into a no-op. On a tracked
				// entity the context rejects a real change to a key member, so same-value writes
				// are kept from reaching that check.
				if (_Id != value)
				{
					this.ReportPropertyChanging("Id");
					// SetValidValue on a non-nullable int returns the value, so zero and negatives
					// are accepted here.
					_Id = StructuralObject.SetValidValue(value, "Id");
					this.ReportPropertyChanged("Id");
				}
			}
		}
		/// <summary>
		/// A bare id; this class has no navigation property for it.
		/// </summary>
		private System.Nullable<int> _MEMBER_INTRODUCTION_METHOD_ID;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_INTRODUCTION_METHOD_ID
		{
			get
			{
				return _MEMBER_INTRODUCTION_METHOD_ID;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_INTRODUCTION_METHOD_ID");
				_MEMBER_INTRODUCTION_METHOD_ID = StructuralObject.SetValidValue(value, "MEMBER_INTRODUCTION_METHOD_ID");
				this.ReportPropertyChanged("MEMBER_INTRODUCTION_METHOD_ID");
			}
		}
		/// <summary>
		/// Like MENU_ID, REGION_ID, ACCOUNT_ID and BRANCH_ID, this id has no navigation property
		/// here, so the context tracks it only as a number and does not check that the related row
		/// exists.
		/// </summary>
		private System.Nullable<int> _MEMBER_KIND_ID;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_KIND_ID
		{
			get
			{
				return _MEMBER_KIND_ID;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_KIND_ID");
				_MEMBER_KIND_ID = StructuralObject.SetValidValue(value, "MEMBER_KIND_ID");
				this.ReportPropertyChanged("MEMBER_KIND_ID");
			}
		}
		/// <summary>
		/// A whole year held as an int; nothing ties it to MEMBER_BIRTHDAY_YEAR_IN.
		/// </summary>
		private System.Nullable<int> _MEMBER_LAST_SMS_SENT_YEAR_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_LAST_SMS_SENT_YEAR_IN
		{
			get
			{
				return _MEMBER_LAST_SMS_SENT_YEAR_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_LAST_SMS_SENT_YEAR_IN");
				_MEMBER_LAST_SMS_SENT_YEAR_IN = StructuralObject.SetValidValue(value, "MEMBER_LAST_SMS_SENT_YEAR_IN");
				this.ReportPropertyChanged("MEMBER_LAST_SMS_SENT_YEAR_IN");
			}
		}
		/// <summary>
		/// No check keeps it above or below MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN.
		/// </summary>
		private System.Nullable<int> _MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN
		{
			get
			{
				return _MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN");
				_MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN = StructuralObject.SetValidValue(value, "MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN");
				this.ReportPropertyChanged("MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN");
			}
		}
		/// <summary>
		/// Text, so leading zeros and symbols are kept; the setter performs no format check.
		/// </summary>
		private string _MEMBER_MOBILE_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_MOBILE_VC
		{
			get
			{
				return _MEMBER_MOBILE_VC;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_MOBILE_VC");
				_MEMBER_MOBILE_VC = StructuralObject.SetValidValue(value, true, "MEMBER_MOBILE_VC");
				this.ReportPropertyChanged("MEMBER_MOBILE_VC");
			}
		}
		/// <summary>
		/// Null and empty are both accepted.
		/// </summary>
		private string _MEMBER_NAME_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_NAME_VC
		{
			get
			{
				return _MEMBER_NAME_VC;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_NAME_VC");
				_MEMBER_NAME_VC = StructuralObject.SetValidValue(value, true, "MEMBER_NAME_VC");
				this.ReportPropertyChanged("MEMBER_NAME_VC");
			}
		}
		/// <summary>
		/// Stored as text, so leading zeros are kept; the setter does not validate it.
		/// </summary>
		private string _MEMBER_NATIONAL_CODE;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_NATIONAL_CODE
		{
			get
			{
				return _MEMBER_NATIONAL_CODE;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_NATIONAL_CODE");
				_MEMBER_NATIONAL_CODE = StructuralObject.SetValidValue(value, true, "MEMBER_NATIONAL_CODE");
				this.ReportPropertyChanged("MEMBER_NATIONAL_CODE");
			}
		}
		/// <summary>
		/// Assigning replaces the value outright. An increment must read, add and write back, and
		/// because C# lifted arithmetic gives null + 5 = null, a null value stays null unless it is
		/// set first.
		/// </summary>
		private System.Nullable<int> _MEMBER_POINT;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MEMBER_POINT
		{
			get
			{
				return _MEMBER_POINT;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_POINT");
				_MEMBER_POINT = StructuralObject.SetValidValue(value, "MEMBER_POINT");
				this.ReportPropertyChanged("MEMBER_POINT");
			}
		}
		/// <summary>
		/// Separate from MEMBER_SEND_SMS_BL below; each flag is stored on its own and neither
		/// setter reads the other.
		/// </summary>
		private System.Nullable<bool> _MEMBER_SEND_SMS_BIRTHDAY_BL;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<bool> MEMBER_SEND_SMS_BIRTHDAY_BL
		{
			get
			{
				return _MEMBER_SEND_SMS_BIRTHDAY_BL;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_SEND_SMS_BIRTHDAY_BL");
				_MEMBER_SEND_SMS_BIRTHDAY_BL = StructuralObject.SetValidValue(value, "MEMBER_SEND_SMS_BIRTHDAY_BL");
				this.ReportPropertyChanged("MEMBER_SEND_SMS_BIRTHDAY_BL");
			}
		}
		/// <summary>
		/// A nullable bool, so an unset value is null rather than false.
		/// </summary>
		private System.Nullable<bool> _MEMBER_SEND_SMS_BL;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<bool> MEMBER_SEND_SMS_BL
		{
			get
			{
				return _MEMBER_SEND_SMS_BL;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_SEND_SMS_BL");
				_MEMBER_SEND_SMS_BL = StructuralObject.SetValidValue(value, "MEMBER_SEND_SMS_BL");
				this.ReportPropertyChanged("MEMBER_SEND_SMS_BL");
			}
		}
		/// <summary>
		/// Text with no format check, like MEMBER_MOBILE_VC.
		/// </summary>
		private string _MEMBER_TELL_VC;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public string MEMBER_TELL_VC
		{
			get
			{
				return _MEMBER_TELL_VC;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_TELL_VC");
				_MEMBER_TELL_VC = StructuralObject.SetValidValue(value, true, "MEMBER_TELL_VC");
				this.ReportPropertyChanged("MEMBER_TELL_VC");
			}
		}
		/// <summary>
		/// A bare id with no navigation property here.
		/// </summary>
		private System.Nullable<int> _MENU_ID;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> MENU_ID
		{
			get
			{
				return _MENU_ID;
			}
			set
			{
				this.ReportPropertyChanging("MENU_ID");
				_MENU_ID = StructuralObject.SetValidValue(value, "MENU_ID");
				this.ReportPropertyChanged("MENU_ID");
			}
		}
		/// <summary>
		/// A bare id with no navigation property here.
		/// </summary>
		private System.Nullable<int> _REGION_ID;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> REGION_ID
		{
			get
			{
				return _REGION_ID;
			}
			set
			{
				this.ReportPropertyChanging("REGION_ID");
				_REGION_ID = StructuralObject.SetValidValue(value, "REGION_ID");
				this.ReportPropertyChanged("REGION_ID");
			}
		}
		/// <summary>
		/// Three-valued like the other nullable bools; null is not false.
		/// </summary>
		private System.Nullable<bool> _MEMBER_IS_FROM_CALL_CENTER;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<bool> MEMBER_IS_FROM_CALL_CENTER
		{
			get
			{
				return _MEMBER_IS_FROM_CALL_CENTER;
			}
			set
			{
				this.ReportPropertyChanging("MEMBER_IS_FROM_CALL_CENTER");
				_MEMBER_IS_FROM_CALL_CENTER = StructuralObject.SetValidValue(value, "MEMBER_IS_FROM_CALL_CENTER");
				this.ReportPropertyChanged("MEMBER_IS_FROM_CALL_CENTER");
			}
		}
		/// <summary>
		/// No lower bound in the setter, so a negative count is stored as given.
		/// </summary>
		private System.Nullable<int> _FamilyMemberCount;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> FamilyMemberCount
		{
			get
			{
				return _FamilyMemberCount;
			}
			set
			{
				this.ReportPropertyChanging("FamilyMemberCount");
				_FamilyMemberCount = StructuralObject.SetValidValue(value, "FamilyMemberCount");
				this.ReportPropertyChanged("FamilyMemberCount");
			}
		}
		/// <summary>
		/// Distinct from BRANCH_ID above and BranchEntityId below; the three values can differ, and
		/// nothing here reconciles them.
		/// </summary>
		private System.Nullable<int> _BranchId;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> BranchId
		{
			get
			{
				return _BranchId;
			}
			set
			{
				this.ReportPropertyChanging("BranchId");
				_BranchId = StructuralObject.SetValidValue(value, "BranchId");
				this.ReportPropertyChanged("BranchId");
			}
		}
		/// <summary>
		/// An independent nullable int with no link to BranchId.
		/// </summary>
		private System.Nullable<int> _BranchEntityId;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<int> BranchEntityId
		{
			get
			{
				return _BranchEntityId;
			}
			set
			{
				this.ReportPropertyChanging("BranchEntityId");
				_BranchEntityId = StructuralObject.SetValidValue(value, "BranchEntityId");
				this.ReportPropertyChanged("BranchEntityId");
			}
		}
		/// <summary>
		/// A nullable bool, so code reading it must decide whether null counts as false.
		/// </summary>
		private System.Nullable<bool> _IsDefinedOnServer;
		[EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
		[DataMember]
		public System.Nullable<bool> IsDefinedOnServer
		{
			get
			{
				return _IsDefinedOnServer;
			}
			set
			{
				this.ReportPropertyChanging("IsDefinedOnServer");
				_IsDefinedOnServer = StructuralObject.SetValidValue(value, "IsDefinedOnServer");
				this.ReportPropertyChanged("IsDefinedOnServer");
			}
		}
		#endregion
		#region Navigation Properties
		/// <summary>
		/// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from following this link.
		/// DataMember keeps it in DataContract serialization, where IsReference on the class
		/// handles the cycle back to this member.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember]
		[EdmRelationshipNavigationProperty("PosModel", "FK_MEMBER_DISCOUNT_GROUPS", "DiscountGroup")]
		public DiscountGroup DiscountGroup
		{
			get
			{
				// Reads through the relationship manager rather than a field. Value is null when
				// no group is related or when the reference has not been loaded, so null does not
				// prove the member has no group.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_MEMBER_DISCOUNT_GROUPS", "DiscountGroup").Value;
			}
			// Assigning Value relates this member to the given group, and assigning null removes
			// the link; on an attached member the context records the change for SaveChanges.
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_MEMBER_DISCOUNT_GROUPS", "DiscountGroup").Value = value;
			}
		}
		/// <summary>
		/// Exposes the EntityReference itself so callers can call Load or check IsLoaded before
		/// reading DiscountGroup. Browsable(false) hides it from property grids.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMember]
		public EntityReference<DiscountGroup> DiscountGroupReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_MEMBER_DISCOUNT_GROUPS", "DiscountGroup");
			}
			set
			{
				// A null assignment is silently ignored, so this setter can never detach the
				// reference. A non-null value is handed to InitializeRelatedReference, which binds
				// that reference object to this entity's relationship manager.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_MEMBER_DISCOUNT_GROUPS", "DiscountGroup", value);
				}
			}
		}
		/// <summary>
		/// The returned collection holds only the usages that have been loaded or attached, not
		/// necessarily every matching row in the store.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember]
		[EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupUsage_MEMBER", "DiscountGroupUsage")]
		public EntityCollection<DiscountGroupUsage> DiscountGroupUsages
		{
			get
			{
				// The association and role names are strings resolved at runtime. They must match
				// the FK_DiscountGroupUsage_MEMBER association in PosModel exactly, or the call
				// throws.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupUsage>("PosModel.FK_DiscountGroupUsage_MEMBER", "DiscountGroupUsage");
			}
			set
			{
				// Null is ignored; a non-null collection is bound to this entity through
				// InitializeRelatedCollection.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupUsage>("PosModel.FK_DiscountGroupUsage_MEMBER", "DiscountGroupUsage", value);
				}
			}
		}
		/// <summary>
		/// Same shape as the other collections: there is no backing field, and the getter returns
		/// the relationship manager's collection for FK_FACTURE_R7_MEMBER.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember]
		[EdmRelationshipNavigationProperty("PosModel", "FK_FACTURE_R7_MEMBER", "Facture")]
		public EntityCollection<Facture> Factures
		{
			get
			{
				// Contents depend on what has been loaded or attached; an unloaded collection
				// reads as empty.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Facture>("PosModel.FK_FACTURE_R7_MEMBER", "Facture");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Facture>("PosModel.FK_FACTURE_R7_MEMBER", "Facture", value);
				}
			}
		}
		/// <summary>
		/// One of three member-share collections, each on its own association, so adding an item to
		/// one does not affect the other two.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember]
		[EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupAllWaresMemberShares_MEMBER", "DiscountGroupAllWaresMemberShare")]
		public EntityCollection<DiscountGroupAllWaresMemberShare> DiscountGroupAllWaresMemberShares
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupAllWaresMemberShare>("PosModel.FK_DiscountGroupAllWaresMemberShares_MEMBER", "DiscountGroupAllWaresMemberShare");
			}
			set
			{
				// Null is ignored here, as in every navigation setter in this class.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupAllWaresMemberShare>("PosModel.FK_DiscountGroupAllWaresMemberShares_MEMBER", "DiscountGroupAllWaresMemberShare", value);
				}
			}
		}
		/// <summary>
		/// The association name must match the model; a typo surfaces only at runtime.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember]
		[EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupWareCategoryMemberShares_MEMBER", "DiscountGroupWareCategoryMemberShare")]
		public EntityCollection<DiscountGroupWareCategoryMemberShare> DiscountGroupWareCategoryMemberShares
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryMemberShare>("PosModel.FK_DiscountGroupWareCategoryMemberShares_MEMBER", "DiscountGroupWareCategoryMemberShare");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryMemberShare>("PosModel.FK_DiscountGroupWareCategoryMemberShares_MEMBER", "DiscountGroupWareCategoryMemberShare", value);
				}
			}
		}
		/// <summary>
		/// The last member-share collection; it follows the same getter and setter pattern as the
		/// two above.
		/// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember]
		[EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupWareGroupMemberShares_MEMBER", "DiscountGroupWareGroupMemberShare")]
		public EntityCollection<DiscountGroupWareGroupMemberShare> DiscountGroupWareGroupMemberShares
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupMemberShare>("PosModel.FK_DiscountGroupWareGroupMemberShares_MEMBER", "DiscountGroupWareGroupMemberShare");
			}
			set
			{
				// Ignoring null means assigning null leaves the existing collection in place.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupMemberShare>("PosModel.FK_DiscountGroupWareGroupMemberShares_MEMBER", "DiscountGroupWareGroupMemberShare", value);
				}
			}
		}
		#endregion
	}
}
