/*
 * Defines the DiscountGroupWareGroupMemberShare entity for the Entity Framework ObjectContext
 * model "PosModel". Each row joins a member, a discount group and a ware group, and carries an
 * integer remaining share count and an integer last-updated value. Scalar properties keep their
 * values in private fields. Each setter runs the same steps: a partial Changing hook,
 * ReportPropertyChanging, assignment, ReportPropertyChanged, then a partial Changed hook, so the
 * context's change tracking sees every write. Navigation properties keep no state here; they read
 * and write through the entity's RelationshipManager, using relationship names that must match the
 * model text.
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
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupWareGroupMemberShare")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DiscountGroupWareGroupMemberShare : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DiscountGroupWareGroupMemberShare object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="memberId">Initial value of the MemberId property.</param>
        /// <param name="discountGroupId">Initial value of the DiscountGroupId property.</param>
        /// <param name="wareGroupId">Initial value of the WareGroupId property.</param>
        /// <param name="remainingShareCount">Initial value of the RemainingShareCount property.</param>
        /// <param name="lastUpdatedDate">Initial value of the LastUpdatedDate property.</param>
        public static DiscountGroupWareGroupMemberShare CreateDiscountGroupWareGroupMemberShare(global::System.Int32 id, global::System.Int32 memberId, global::System.Int32 discountGroupId, global::System.Int32 wareGroupId, global::System.Int32 remainingShareCount, global::System.Int32 lastUpdatedDate)
        {
            // Builds a detached entity by assigning through the public setters, not the fields, so
            // every hook and change report runs as it would for any other write. No value is
            // range-checked here: zero or negative ids and counts are stored as given. Navigation
            // properties stay empty until set or loaded.
            DiscountGroupWareGroupMemberShare discountGroupWareGroupMemberShare = new DiscountGroupWareGroupMemberShare();
            discountGroupWareGroupMemberShare.Id = id;
            discountGroupWareGroupMemberShare.MemberId = memberId;
            discountGroupWareGroupMemberShare.DiscountGroupId = discountGroupId;
            discountGroupWareGroupMemberShare.WareGroupId = wareGroupId;
            discountGroupWareGroupMemberShare.RemainingShareCount = remainingShareCount;
            discountGroupWareGroupMemberShare.LastUpdatedDate = lastUpdatedDate;
            return discountGroupWareGroupMemberShare;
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
                // Only Id compares before writing, so assigning the key its current value raises
                // no notifications. Entity Framework does not allow the key of an entity tracked
                // by a context to change, so a different value there fails in the reporting calls
                // below.
                if (_Id != value)
                {
                    // The order matters: ReportPropertyChanging must run before the field changes
                    // so the tracker can record the original value, and ReportPropertyChanged must
                    // run after it so the entity is marked modified with the new one.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // For a non-nullable Int32, SetValidValue passes the value through unchanged;
                    // the property name is used only in its error reporting.
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Holds the entity key; it is 0 until set by the factory, a setter or materialization from
        /// a query.
        /// </summary>
        private global::System.Int32 _Id;
        /// <summary>
        /// Partial hooks that another part of this partial class may implement to validate or
        /// react; with no implementation, calling them does nothing.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MemberId
        {
            get
            {
                return _MemberId;
            }
            set
            {
                // Unlike Id, this setter has no equality guard, so writing the same value still
                // raises both change reports and both hooks.
                OnMemberIdChanging(value);
                ReportPropertyChanging("MemberId");
                _MemberId = StructuralObject.SetValidValue(value, "MemberId");
                ReportPropertyChanged("MemberId");
                OnMemberIdChanged();
            }
        }
        private global::System.Int32 _MemberId;
        partial void OnMemberIdChanging(global::System.Int32 value);
        partial void OnMemberIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DiscountGroupId
        {
            get
            {
                return _DiscountGroupId;
            }
            set
            {
                OnDiscountGroupIdChanging(value);
                ReportPropertyChanging("DiscountGroupId");
                // Holds the discount group id as a plain integer; writing it here does not by
                // itself load or replace the DiscountGroup navigation property below.
                _DiscountGroupId = StructuralObject.SetValidValue(value, "DiscountGroupId");
                ReportPropertyChanged("DiscountGroupId");
                OnDiscountGroupIdChanged();
            }
        }
        private global::System.Int32 _DiscountGroupId;
        partial void OnDiscountGroupIdChanging(global::System.Int32 value);
        partial void OnDiscountGroupIdChanged();
    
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
                // Like the other foreign-key-like ids, any Int32 is accepted here; whether it
                // names an existing ware group is only checked when the database saves the row.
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
        public global::System.Int32 RemainingShareCount
        {
            get
            {
                return _RemainingShareCount;
            }
            set
            {
                OnRemainingShareCountChanging(value);
                ReportPropertyChanging("RemainingShareCount");
                // No lower bound is enforced: a negative or zero remaining count is stored as
                // given. The OnRemainingShareCountChanging hook is where a rule such as "not below
                // zero" would be applied before the write.
                _RemainingShareCount = StructuralObject.SetValidValue(value, "RemainingShareCount");
                ReportPropertyChanged("RemainingShareCount");
                OnRemainingShareCountChanged();
            }
        }
        private global::System.Int32 _RemainingShareCount;
        partial void OnRemainingShareCountChanging(global::System.Int32 value);
        partial void OnRemainingShareCountChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LastUpdatedDate
        {
            get
            {
                return _LastUpdatedDate;
            }
            set
            {
                OnLastUpdatedDateChanging(value);
                ReportPropertyChanging("LastUpdatedDate");
                // The value is an Int32, not a DateTime; it is stored and reported exactly as
                // passed, with no conversion or clock lookup.
                _LastUpdatedDate = StructuralObject.SetValidValue(value, "LastUpdatedDate");
                ReportPropertyChanged("LastUpdatedDate");
                OnLastUpdatedDateChanged();
            }
        }
        private global::System.Int32 _LastUpdatedDate;
        partial void OnLastUpdatedDateChanging(global::System.Int32 value);
        partial void OnLastUpdatedDateChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroup")]
        public DiscountGroup DiscountGroup
        {
            get
            {
                // GetRelatedReference returns the EntityReference for this relationship and role,
                // and Value is the related entity or null. It is null when nothing is attached or
                // the reference has not been loaded, whether by Include, Load or the context's
                // lazy loading.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroup").Value;
            }
            // Assigning Value relates the entity; assigning null removes the relationship. Both
            // changes go through the RelationshipManager, so the context tracks them.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroup> DiscountGroupReference
        {
            get
            {
                // Exposes the reference object itself, for calls such as Load or checks of
                // IsLoaded, rather than the related entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroup");
            }
            set
            {
                // A null assignment is ignored. A non-null one is handed to
                // InitializeRelatedReference, which wires a reference created outside the manager,
                // as happens during DataContract deserialization, into this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroup", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupMemberShares_MEMBER", "MEMBER")]
        public MEMBER MEMBER
        {
            get
            {
                // Same pattern as DiscountGroup, for the member side. The relationship string and
                // role name must match the "PosModel" model text exactly, or the lookup fails at
                // run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareGroupMemberShares_MEMBER", "MEMBER").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareGroupMemberShares_MEMBER", "MEMBER").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MEMBER> MEMBERReference
        {
            get
            {
                // Returns the member reference object, used for explicit loading or to read the
                // related key without loading the member.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareGroupMemberShares_MEMBER", "MEMBER");
            }
            set
            {
                // Null is ignored here too, so deserializing an entity without this reference
                // leaves the relationship as it was.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareGroupMemberShares_MEMBER", "MEMBER", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupMemberShares_WareGroups", "WareGroup")]
        public WareGroup WareGroup
        {
            get
            {
                // Reads the related ware group through its own relationship name, which differs
                // from the one used by the usage-detail entity for its ware group.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_WareGroups", "WareGroup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_WareGroups", "WareGroup").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_WareGroups", "WareGroup");
            }
            set
            {
                // Skips null, otherwise initializes the ware group reference from the given
                // object, as for the other two references.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareGroup>("PosModel.FK_DiscountGroupWareGroupMemberShares_WareGroups", "WareGroup", value);
                }
            }
        }

        #endregion
    }
}
