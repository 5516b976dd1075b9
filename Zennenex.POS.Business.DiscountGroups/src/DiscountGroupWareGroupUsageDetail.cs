/*
 * Defines the DiscountGroupWareGroupUsageDetail entity of the "PosModel" Entity Framework model.
 * Each row ties one discount group usage to one ware group, with a floating-point quantity used.
 * Scalar writes go through the Changing hook, ReportPropertyChanging, assignment,
 * ReportPropertyChanged and the Changed hook, in that order, so the tracking context sees each
 * edit. The two navigation properties hold no fields; they reach the related entities through the
 * RelationshipManager by relationship name and role.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization; 
                
namespace Zennenex.POS.Business
{ 
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupWareGroupUsageDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DiscountGroupWareGroupUsageDetail : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DiscountGroupWareGroupUsageDetail object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="discountGroupUsageId">Initial value of the DiscountGroupUsageId property.</param>
        /// <param name="wareGroupId">Initial value of the WareGroupId property.</param>
        /// <param name="usedQuantity">Initial value of the UsedQuantity property.</param>
        public static DiscountGroupWareGroupUsageDetail CreateDiscountGroupWareGroupUsageDetail(global::System.Int32 id, global::System.Int32 discountGroupUsageId, global::System.Int32 wareGroupId, global::System.Double usedQuantity)
        {
            // Creates a detached detail through the setters, so hooks and change reports run for
            // each of the four values. Nothing is validated: a zero id, a missing usage id or a
            // negative quantity are all accepted.
            DiscountGroupWareGroupUsageDetail discountGroupWareGroupUsageDetail = new DiscountGroupWareGroupUsageDetail();
            discountGroupWareGroupUsageDetail.Id = id;
            discountGroupWareGroupUsageDetail.DiscountGroupUsageId = discountGroupUsageId;
            discountGroupWareGroupUsageDetail.WareGroupId = wareGroupId;
            discountGroupWareGroupUsageDetail.UsedQuantity = usedQuantity;
            return discountGroupWareGroupUsageDetail;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The key setter alone skips writes of an equal value. A different value on an
                // entity attached to a context is refused by Entity Framework, because keys of
                // tracked entities may not change.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // SetValidValue returns the Int32 unchanged; the property name serves only its
                    // error reporting.
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DiscountGroupUsageId
        {
            get
            {
                return _DiscountGroupUsageId;
            }
            set
            {
                // With no equality guard, even a write of the current value reports a change and
                // calls both hooks.
                OnDiscountGroupUsageIdChanging(value);
                ReportPropertyChanging("DiscountGroupUsageId");
                // Stores the usage id as an integer only; it does not load or replace the
                // DiscountGroupUsage navigation value.
                _DiscountGroupUsageId = StructuralObject.SetValidValue(value, "DiscountGroupUsageId");
                ReportPropertyChanged("DiscountGroupUsageId");
                OnDiscountGroupUsageIdChanged();
            }
        }
        private global::System.Int32 _DiscountGroupUsageId;
        partial void OnDiscountGroupUsageIdChanging(global::System.Int32 value);
        partial void OnDiscountGroupUsageIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WareGroupId
        {
            get
            {
                return _WareGroupId;
            }
            set
            {
                OnWareGroupIdChanging(value);
                ReportPropertyChanging("WareGroupId");
                // Any Int32 is accepted; an id with no matching ware group surfaces only when the
                // database saves the row.
                _WareGroupId = StructuralObject.SetValidValue(value, "WareGroupId");
                ReportPropertyChanged("WareGroupId");
                OnWareGroupIdChanged();
            }
        }
        private global::System.Int32 _WareGroupId;
        partial void OnWareGroupIdChanging(global::System.Int32 value);
        partial void OnWareGroupIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double UsedQuantity
        {
            get
            {
                return _UsedQuantity;
            }
            set
            {
                // UsedQuantity is a Double, so fractional amounts such as 1.5 are kept. Nothing
                // here rejects negative values, NaN or infinity; the OnUsedQuantityChanging hook
                // is where such checks would go.
                OnUsedQuantityChanging(value);
                ReportPropertyChanging("UsedQuantity");
                // For a non-nullable Double, SetValidValue passes the value through unchanged.
                _UsedQuantity = StructuralObject.SetValidValue(value, "UsedQuantity");
                ReportPropertyChanged("UsedQuantity");
                OnUsedQuantityChanged();
            }
        }
        /// <summary>
        /// Defaults to 0.0 until the factory, a setter or a query sets it.
        /// </summary>
        private global::System.Double _UsedQuantity;
        partial void OnUsedQuantityChanging(global::System.Double value);
        partial void OnUsedQuantityChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupUsage")]
        public DiscountGroupUsage DiscountGroupUsage
        {
            get
            {
                // Value is the related usage, or null when none is attached or it has not been
                // loaded, whether by Include, Load or lazy loading.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupUsage").Value;
            }
            // Assigning a usage relates it; assigning null removes the relationship in the
            // tracking context.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupUsage").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroupUsage> DiscountGroupUsageReference
        {
            get
            {
                // Returns the EntityReference itself, for Load, IsLoaded or reading the related
                // key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupUsage");
            }
            set
            {
                // Null is ignored. A non-null reference, such as one built by DataContract
                // deserialization, is initialized into this entity's RelationshipManager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupUsage", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupUsageDetails_WareGroups", "WareGroup")]
        public WareGroup WareGroup
        {
            get
            {
                // The relationship string names the usage-detail-to-ware-group relationship; it
                // must match the model text exactly, or the lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupUsageDetails_WareGroups", "WareGroup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupUsageDetails_WareGroups", "WareGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WareGroup> WareGroupReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupUsageDetails_WareGroups", "WareGroup");
            }
            set
            {
                // As with the usage reference, null is skipped and any other reference object is
                // initialized into this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupUsageDetails_WareGroups", "WareGroup", value);
                }
            }
        }

        #endregion
    }
}
