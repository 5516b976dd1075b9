/*
 * Maps one record of the PosModel FactureContainer entity onto an Entity Framework EntityObject.
 * The record holds an integer key, a set of nullable amount, percentage and identifier columns,
 * and two single-valued links, one to a Facture and one to a Ware. Objects are built through
 * CreateFactureContainer, which sets only the key, and every other column is filled afterwards
 * through its property setter. Each setter brackets its write with ReportPropertyChanging and
 * ReportPropertyChanged, so the context's change tracker records the edit. The navigation
 * properties keep no field of their own and read and write through the relationship manager that
 * EntityObject supplies.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
#pragma warning disable 1591

namespace Zennenex.POS.Business
{
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="PosModel", Name="FactureContainer")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public class FactureContainer : EntityObject
	{
		#region Factory Method
    
		/// <summary>
		/// Create a new FactureContainer object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		public static FactureContainer CreateFactureContainer(global::System.Int32 id)
		{
			// The new object has a zero key and every nullable column null; only the key is
			// assigned here, so callers fill the remaining columns afterwards through the tracked
			// setters.
			FactureContainer factureContainer = new FactureContainer();
			factureContainer.Id = id;
			return factureContainer;
		}

		#endregion
		#region Primitive Properties
        
		
		/// <summary>
		/// EntityKeyProperty=true makes this the identity the context uses for the object, so it is
		/// the one column that distinguishes two FactureContainer instances once they are tracked.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public System.Int32 Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// Unlike every other setter here, the key setter skips both notifications when the
				// value is unchanged, so assigning 5 over an existing 5 raises no change events at
				// all.
				if (_Id != value)
				{
					// Changing is reported before the field is overwritten and Changed after it,
					// so the tracker can capture the original value in between; swapping this
					// order would lose the old value.
					this.ReportPropertyChanging("Id");
					// For a plain Int32, SetValidValue returns the value as given, which keeps
					// every scalar setter on the same call pattern.
					_Id = StructuralObject.SetValidValue(value, "Id");
					this.ReportPropertyChanged("Id");
				}
			}
		}
		private global::System.Int32 _Id;
    
		
		/// <summary>
		/// Nullable columns take null or any int with no range check. This setter reports a change
		/// even when the value is the same, so writing 3 over 3 still raises both notifications.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> Row
		{
			get
			{
				return _Row;
			}
			set
			{
				// The string passed to both report calls must match the property name exactly,
				// because the tracker looks the property up by that name; renaming the property
				// without its strings breaks tracking.
				this.ReportPropertyChanging("Row");
				_Row = StructuralObject.SetValidValue(value, "Row");
				this.ReportPropertyChanged("Row");
			}
		}
		private Nullable<global::System.Int32> _Row;
    
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> MenuId
		{
			get
			{
				return _MenuId;
			}
			set
			{
				this.ReportPropertyChanging("MenuId");
				_MenuId = StructuralObject.SetValidValue(value, "MenuId");
				this.ReportPropertyChanged("MenuId");
			}
		}
		private Nullable<global::System.Int32> _MenuId;
    
		
		/// <summary>
		/// Quantity is a double while Price and the other price columns are ints, so a quantity
		/// such as 1.5 can be stored but prices are whole numbers only.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Double> Quantity
		{
			get
			{
				return _Quantity;
			}
			set
			{
				this.ReportPropertyChanging("Quantity");
				_Quantity = StructuralObject.SetValidValue(value, "Quantity");
				this.ReportPropertyChanged("Quantity");
			}
		}
		private Nullable<global::System.Double> _Quantity;
    
		
		/// <summary>
		/// No price here is derived from Quantity or any other column; each value is stored exactly
		/// as the caller assigns it.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> Price
		{
			get
			{
				return _Price;
			}
			set
			{
				this.ReportPropertyChanging("Price");
				_Price = StructuralObject.SetValidValue(value, "Price");
				this.ReportPropertyChanged("Price");
			}
		}
		private Nullable<global::System.Int32> _Price;
    
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> DescriptionsPrice
		{
			get
			{
				return _DescriptionsPrice;
			}
			set
			{
				this.ReportPropertyChanging("DescriptionsPrice");
				_DescriptionsPrice = StructuralObject.SetValidValue(value, "DescriptionsPrice");
				this.ReportPropertyChanged("DescriptionsPrice");
			}
		}
		private Nullable<global::System.Int32> _DescriptionsPrice;
    
		
		/// <summary>
		/// SetValidValue receives true for the nullable argument, matching IsNullable=true in the
		/// attribute, so a null description is accepted; passing false there would make a null
		/// assignment throw.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String Descriptions
		{
			get
			{
				return _Descriptions;
			}
			set
			{
				this.ReportPropertyChanging("Descriptions");
				_Descriptions = StructuralObject.SetValidValue(value, true, "Descriptions");
				this.ReportPropertyChanged("Descriptions");
			}
		}
		private global::System.String _Descriptions;
    
		
		/// <summary>
		/// BranchId and BranchEntityId are plain nullable ints, not navigation properties, so
		/// setting them links to nothing in the context.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> BranchId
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
		private Nullable<global::System.Int32> _BranchId;
    
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> BranchEntityId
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
		private Nullable<global::System.Int32> _BranchEntityId;
    
		
		/// <summary>
		/// A three-state flag: null, true and false are each stored as given, and the property name
		/// is used verbatim in the report calls.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Boolean> FACTURE_CONTAINER_USE_PRICE2_BL
		{
			get
			{
				return _FACTURE_CONTAINER_USE_PRICE2_BL;
			}
			set
			{
				this.ReportPropertyChanging("FACTURE_CONTAINER_USE_PRICE2_BL");
				_FACTURE_CONTAINER_USE_PRICE2_BL = StructuralObject.SetValidValue(value, "FACTURE_CONTAINER_USE_PRICE2_BL");
				this.ReportPropertyChanged("FACTURE_CONTAINER_USE_PRICE2_BL");
			}
		}
		private Nullable<global::System.Boolean> _FACTURE_CONTAINER_USE_PRICE2_BL;
    
		/// <summary>
		/// Percent columns are doubles and the matching price columns are ints; this class never
		/// computes one from the other, so setting ServiceTaxPercent leaves ServiceTaxPrice
		/// unchanged.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Double> ServiceTaxPercent
        {
			get
			{
				return _ServiceTaxPercent;
			}
			set
			{
				this.ReportPropertyChanging("ServiceTaxPercent");
				_ServiceTaxPercent = StructuralObject.SetValidValue(value, "ServiceTaxPercent");
				this.ReportPropertyChanged("ServiceTaxPercent");
			}
		}
		private Nullable<global::System.Double> _ServiceTaxPercent;
    
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> ServiceTaxPrice
        {
			get
			{
				return _ServiceTaxPrice;
			}
			set
			{
				this.ReportPropertyChanging("ServiceTaxPrice");
				_ServiceTaxPrice = StructuralObject.SetValidValue(value, "ServiceTaxPrice");
				this.ReportPropertyChanged("ServiceTaxPrice");
			}
		}
		private Nullable<global::System.Int32> _ServiceTaxPrice;
    
		/// <summary>
		/// DiscountPercent and DiscountPrice are independent columns, so both have to be assigned
		/// when a discount changes.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Double> DiscountPercent
        {
			get
			{
				return _DiscountPercent;
			}
			set
			{
				this.ReportPropertyChanging("DiscountPercent");
				_DiscountPercent = StructuralObject.SetValidValue(value, "DiscountPercent");
				this.ReportPropertyChanged("DiscountPercent");
			}
		}
		private Nullable<global::System.Double> _DiscountPercent;
    
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> DiscountPrice
        {
			get
			{
				return _DiscountPrice;
			}
			set
			{
				this.ReportPropertyChanging("DiscountPrice");
				_DiscountPrice = StructuralObject.SetValidValue(value, "DiscountPrice");
				this.ReportPropertyChanged("DiscountPrice");
			}
		}
		private Nullable<global::System.Int32> _DiscountPrice;
    
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Double> TaxPercent
        {
			get
			{
				return _TaxPercent;
			}
			set
			{
				this.ReportPropertyChanging("TaxPercent");
				_TaxPercent = StructuralObject.SetValidValue(value, "TaxPercent");
				this.ReportPropertyChanged("TaxPercent");
			}
		}
		private Nullable<global::System.Double> _TaxPercent;
    
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<System.Int32> TaxPrice
        {
			get
			{
				return _TaxPrice;
			}
			set
			{
				this.ReportPropertyChanging("TaxPrice");
				_TaxPrice = StructuralObject.SetValidValue(value, "TaxPrice");
				this.ReportPropertyChanged("TaxPrice");
			}
		}
		private Nullable<global::System.Int32> _TaxPrice;
    
		/// <summary>
		/// The type id is stored as a raw nullable int with no check against any list of allowed
		/// values.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> DiscountSourceTypeId
        {
			get
			{
				return _DiscountSourceTypeId;
			}
			set
			{
				this.ReportPropertyChanging("DiscountSourceTypeId");
				_DiscountSourceTypeId = StructuralObject.SetValidValue(value, "DiscountSourceTypeId");
				this.ReportPropertyChanged("DiscountSourceTypeId");
			}
		}
		private Nullable<global::System.Int32> _DiscountSourceTypeId;
    
		/// <summary>
		/// Unlike DiscountPercent, this default percent is an Int32, so a fractional default such
		/// as 12.5 cannot be held.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> DefaultDiscountPercent
        {
			get
			{
				return _DefaultDiscountPercent;
			}
			set
			{
				this.ReportPropertyChanging("DefaultDiscountPercent");
				_DefaultDiscountPercent = StructuralObject.SetValidValue(value, "DefaultDiscountPercent");
				this.ReportPropertyChanged("DefaultDiscountPercent");
			}
		}
		private Nullable<global::System.Int32> _DefaultDiscountPercent;
    
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> DefaultDiscountPrice
        {
			get
			{
				return _DefaultDiscountPrice;
			}
			set
			{
				this.ReportPropertyChanging("DefaultDiscountPrice");
				_DefaultDiscountPrice = StructuralObject.SetValidValue(value, "DefaultDiscountPrice");
				this.ReportPropertyChanged("DefaultDiscountPrice");
			}
		}
		private Nullable<global::System.Int32> _DefaultDiscountPrice;
    
		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// XmlIgnore and SoapIgnore keep XML and SOAP serialization from following this link, while
		/// DataMember still lets the data-contract serializer include it; IsReference=true on the
		/// class lets that serializer keep shared references instead of copying them.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_FACTURE__R5_FACTURE", "FACTURE")]
		public Facture Facture
		{
			get
			{
				// Returns the Value of the reference for this relationship and the FACTURE role,
				// which is null when no related Facture is loaded or attached.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facture>("PosModel.FK_FACTURE__R5_FACTURE", "FACTURE").Value;
			}
			// Writing Value through the relationship manager changes the relationship itself, so
			// the context sees the new link, or its removal when null is assigned.
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facture>("PosModel.FK_FACTURE__R5_FACTURE", "FACTURE").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Facture> FactureReference
		{
			get
			{
				// Returns the EntityReference object itself, giving callers access to the
				// relationship without going through Value.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facture>("PosModel.FK_FACTURE__R5_FACTURE", "FACTURE");
			}
			set
			{
				// A null reference is ignored, so a serializer that sets this property to null
				// leaves the existing reference untouched; a non-null one is passed to
				// InitializeRelatedReference.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facture>("PosModel.FK_FACTURE__R5_FACTURE", "FACTURE", value);
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Facture, for the WARE role: hidden from XML and SOAP serialization but
		/// still a data member.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_FACTURE__R2_WARE", "WARE")]
		public Ware Ware
		{
			get
			{
				// Null when no Ware is related or loaded for this container.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ware>("PosModel.FK_FACTURE__R2_WARE", "WARE").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ware>("PosModel.FK_FACTURE__R2_WARE", "WARE").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Ware> WareReference
		{
			get
			{
				// Like FactureReference, this returns the reference object rather than the related
				// Ware.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ware>("PosModel.FK_FACTURE__R2_WARE", "WARE");
			}
			set
			{
				// Null is skipped here as well, so only a non-null reference is ever initialized.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Ware>("PosModel.FK_FACTURE__R2_WARE", "WARE", value);
				}
			}
		}

		#endregion
	}
}
