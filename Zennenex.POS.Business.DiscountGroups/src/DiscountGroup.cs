/*
 * Defines the discount group entity for an Entity Framework ObjectContext model named PosModel: a
 * key, a name, usage settings and several flags, plus navigation properties to rules, usages,
 * members and per-member share records. Every scalar setter follows the same order: partial hook,
 * change-tracker notice, validated store, change-tracker notice, partial hook. Each navigation
 * property reads and writes through the entity's RelationshipManager, addressed by a relationship
 * name and a target role. The other two classes use the same relationship and role names, so a
 * link made from either side shows on both.
 */
namespace Zennenex.POS.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroup")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DiscountGroup : EntityObject
    {
        /// <summary>
        /// Builds a detached group by running each public setter, so every assignment raises the
        /// same change notices and hooks as a later edit. Only the non-nullable scalars are
        /// parameters. UsageCount keeps its default null and no navigation property is touched. A
        /// null name throws from the Name setter before the object is returned. For example,
        /// CreateDiscountGroup(1, "Staff", 0, true, false, true, false, true, 3) gives Id 1,
        /// SaveShareMonthCount 3 and UsageCount null.
        /// </summary>
        public static DiscountGroup CreateDiscountGroup(int id, string name, int usagePeriodType, bool isActive, bool applyRestaurantDiscountOnFacture, bool applyGroupDiscountOnFacture, bool useFamilyMemberCount, bool savePreviousMonthesShare, int saveShareMonthCount)
        {
            DiscountGroup discountGroup = new DiscountGroup();
            discountGroup.Id = id;
            discountGroup.Name = name;
            discountGroup.UsagePeriodType = usagePeriodType;
            discountGroup.IsActive = isActive;
            discountGroup.ApplyRestaurantDiscountOnFacture = applyRestaurantDiscountOnFacture;
            discountGroup.ApplyGroupDiscountOnFacture = applyGroupDiscountOnFacture;
            discountGroup.UseFamilyMemberCount = useFamilyMemberCount;
            discountGroup.SavePreviousMonthesShare = savePreviousMonthesShare;
            discountGroup.SaveShareMonthCount = saveShareMonthCount;
            return discountGroup;
        }
        #region Primitive Properties
        
        /// <summary>
        /// Entity key property, marked EntityKeyProperty=true. Of the scalar setters in this class,
        /// it is the only one that compares against the stored value before doing anything.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Assigning the current value returns here with no change report and no hook call.
                // Re-setting the key on a tracked entity is therefore harmless, while the change
                // tracker refuses an actual key change on an attached entity.
                if (_Id != value)
                {
                    // The order matters. The Changing hook and ReportPropertyChanging run while
                    // the field still holds the old value, so the tracker can keep the original.
                    // ReportPropertyChanged and the Changed hook run only after the new value is
                    // stored.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        /// <summary>
        /// Partial hook pair. A call to a partial method with no implementing declaration does
        /// nothing, so these run user logic only where a body is supplied.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        
        /// <summary>
        /// Required string column. Unlike Id, the setter has no equality check, so assigning the
        /// same text still reports a change to the tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument marks the value as non-nullable, so SetValidValue throws a
                // ConstraintException on null, and the field keeps its old value.
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();

        /// <summary>
        /// Stored as a plain int. SetValidValue for an int does no range check, so any integer is
        /// accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UsagePeriodType
        {
            get
            {
                return _UsagePeriodType;
            }
            set
            {
                OnUsagePeriodTypeChanging(value);
                ReportPropertyChanging("UsagePeriodType");
                _UsagePeriodType = StructuralObject.SetValidValue(value, "UsagePeriodType");
                ReportPropertyChanged("UsagePeriodType");
                OnUsagePeriodTypeChanged();
            }
        }
        private int _UsagePeriodType;
        partial void OnUsagePeriodTypeChanging(int value);
        partial void OnUsagePeriodTypeChanged();
        
        /// <summary>
        /// The only nullable scalar in the class. SetValidValue accepts null, and the factory never
        /// sets it, so new groups start with no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> UsageCount
        {
            get
            {
                return _UsageCount;
            }
            set
            {
                OnUsageCountChanging(value);
                ReportPropertyChanging("UsageCount");
                _UsageCount = StructuralObject.SetValidValue(value, "UsageCount");
                ReportPropertyChanged("UsageCount");
                OnUsageCountChanged();
            }
        }
        private Nullable<int> _UsageCount;
        partial void OnUsageCountChanging(Nullable<int> value);
        partial void OnUsageCountChanged();
        
        /// <summary>
        /// Non-nullable flag. Like every scalar setter except Id, it reports a change even when the
        /// new value equals the old.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value, "IsActive");
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private bool _IsActive;
        partial void OnIsActiveChanging(bool value);
        partial void OnIsActiveChanged();

        /// <summary>
        /// ApplyRestaurantDiscountOnFacture and ApplyGroupDiscountOnFacture are separate flags.
        /// This class never relates them, and it never reads them against the
        /// RestaurantDiscountPercent and GroupDiscountPercent columns of the rule rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool ApplyRestaurantDiscountOnFacture
        {
            get
            {
                return _ApplyRestaurantDiscountOnFacture;
            }
            set
            {
                OnApplyRestaurantDiscountOnFactureChanging(value);
                ReportPropertyChanging("ApplyRestaurantDiscountOnFacture");
                _ApplyRestaurantDiscountOnFacture = StructuralObject.SetValidValue(value, "ApplyRestaurantDiscountOnFacture");
                ReportPropertyChanged("ApplyRestaurantDiscountOnFacture");
                OnApplyRestaurantDiscountOnFactureChanged();
            }
        }
        private bool _ApplyRestaurantDiscountOnFacture;
        partial void OnApplyRestaurantDiscountOnFactureChanging(bool value);
        partial void OnApplyRestaurantDiscountOnFactureChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool ApplyGroupDiscountOnFacture
        {
            get
            {
                return _ApplyGroupDiscountOnFacture;
            }
            set
            {
                OnApplyGroupDiscountOnFactureChanging(value);
                ReportPropertyChanging("ApplyGroupDiscountOnFacture");
                _ApplyGroupDiscountOnFacture = StructuralObject.SetValidValue(value, "ApplyGroupDiscountOnFacture");
                ReportPropertyChanged("ApplyGroupDiscountOnFacture");
                OnApplyGroupDiscountOnFactureChanged();
            }
        }
        private bool _ApplyGroupDiscountOnFacture;
        partial void OnApplyGroupDiscountOnFactureChanging(bool value);
        partial void OnApplyGroupDiscountOnFactureChanged();

        /// <summary>
        /// Non-nullable flag set by the factory. Nothing here reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool UseFamilyMemberCount
        {
            get
            {
                return _UseFamilyMemberCount;
            }
            set
            {
                OnUseFamilyMemberCountChanging(value);
                ReportPropertyChanging("UseFamilyMemberCount");
                _UseFamilyMemberCount = StructuralObject.SetValidValue(value, "UseFamilyMemberCount");
                ReportPropertyChanged("UseFamilyMemberCount");
                OnUseFamilyMemberCountChanged();
            }
        }
        private bool _UseFamilyMemberCount;
        partial void OnUseFamilyMemberCountChanging(bool value);
        partial void OnUseFamilyMemberCountChanged();

        /// <summary>
        /// SavePreviousMonthesShare and SaveShareMonthCount are stored independently. No code here
        /// keeps them consistent, for example a zero count while the flag is true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool SavePreviousMonthesShare
        {
            get
            {
                return _SavePreviousMonthesShare;
            }
            set
            {
                OnSavePreviousMonthesShareChanging(value);
                ReportPropertyChanging("SavePreviousMonthesShare");
                _SavePreviousMonthesShare = StructuralObject.SetValidValue(value, "SavePreviousMonthesShare");
                ReportPropertyChanged("SavePreviousMonthesShare");
                OnSavePreviousMonthesShareChanged();
            }
        }
        private bool _SavePreviousMonthesShare;
        partial void OnSavePreviousMonthesShareChanging(bool value);
        partial void OnSavePreviousMonthesShareChanged();

        /// <summary>
        /// Plain int with no range check, so zero or negative values are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int SaveShareMonthCount
        {
            get
            {
                return _SaveShareMonthCount;
            }
            set
            {
                OnSaveShareMonthCountChanging(value);
                ReportPropertyChanging("SaveShareMonthCount");
                _SaveShareMonthCount = StructuralObject.SetValidValue(value, "SaveShareMonthCount");
                ReportPropertyChanged("SaveShareMonthCount");
                OnSaveShareMonthCountChanged();
            }
        }
        private int _SaveShareMonthCount;
        partial void OnSaveShareMonthCountChanging(int value);
        partial void OnSaveShareMonthCountChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// One side of FK_DiscountGroupAllWaresDiscounts_DiscountGroups.
        /// DiscountGroupAllWaresDiscount.DiscountGroups reads the same relationship through the
        /// opposite role, "DiscountGroups". Adding a rule here therefore sets that rule's group,
        /// and the reverse also holds. XmlIgnore and SoapIgnore drop the property from XML and SOAP
        /// serialization, but DataMember keeps it in data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroupAllWaresDiscounts")]
        public EntityCollection<DiscountGroupAllWaresDiscount> DiscountGroupAllWaresDiscounts
        {
            get
            {
                // The fully qualified name, model namespace plus FK name, and the role string must
                // match the attribute above. A mismatch with the model fails when the manager
                // looks up the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupAllWaresDiscount>("PosModel.FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroupAllWaresDiscounts");
            }
            set
            {
                // A null value is ignored, so assigning null never clears or replaces the
                // relationship. A non-null collection goes to InitializeRelatedCollection and is
                // not copied item by item.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupAllWaresDiscount>("PosModel.FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroupAllWaresDiscounts", value);
                }
            }
        }

        /// <summary>
        /// Single-valued end of FK_DiscountGroups_DiscountGroupDiscountTypes. Get and set both go
        /// through the Value of the EntityReference that DiscountGroupDiscountTypeReference
        /// returns, so the two properties always see the same related type.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroupDiscountTypes")]
        public DiscountGroupDiscountType DiscountGroupDiscountType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupDiscountType>("PosModel.FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroupDiscountTypes").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupDiscountType>("PosModel.FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroupDiscountTypes").Value = value;
            }
        }
        
        /// <summary>
        /// Exposes the EntityReference itself, so callers can work with the relationship directly
        /// through it. Browsable(false) hides it from property grids. As with the collections, its
        /// setter ignores null.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroupDiscountType> DiscountGroupDiscountTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupDiscountType>("PosModel.FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroupDiscountTypes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroupDiscountType>("PosModel.FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroupDiscountTypes", value);
                }
            }
        }

        /// <summary>
        /// Usage records hang off FK_DiscountGroupUsage_DiscountGroups. They use the same
        /// null-ignoring setter pattern as the other collections.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupUsage_DiscountGroups", "DiscountGroupUsages")]
        public EntityCollection<DiscountGroupUsage> DiscountGroupUsages
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupUsage>("PosModel.FK_DiscountGroupUsage_DiscountGroups", "DiscountGroupUsages");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupUsage>("PosModel.FK_DiscountGroupUsage_DiscountGroups", "DiscountGroupUsages", value);
                }
            }
        }

        /// <summary>
        /// Category-level discount rules of the group, held in the same shape as the all-wares
        /// rules above.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroupWareCategoryDiscounts")]
        public EntityCollection<DiscountGroupWareCategoryDiscount> DiscountGroupWareCategoryDiscounts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryDiscount>("PosModel.FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroupWareCategoryDiscounts");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryDiscount>("PosModel.FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroupWareCategoryDiscounts", value);
                }
            }
        }

        /// <summary>
        /// The role name here is "MEMBER", not the property name. Any change to the property name
        /// must leave the role string and the attribute untouched.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_MEMBER_DISCOUNT_GROUPS", "MEMBER")]
        public EntityCollection<MEMBER> Members
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MEMBER>("PosModel.FK_MEMBER_DISCOUNT_GROUPS", "MEMBER");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MEMBER>("PosModel.FK_MEMBER_DISCOUNT_GROUPS", "MEMBER", value);
                }
            }
        }

        /// <summary>
        /// Pairs with DiscountGroupAllWaresMemberShare.DiscountGroup, which reads the same
        /// relationship through the role "DiscountGroup". The share row also carries a separate
        /// DiscountGroupId int, and the shown setters never write it.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroupAllWaresMemberShare")]
        public EntityCollection<DiscountGroupAllWaresMemberShare> DiscountGroupAllWaresMemberShares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupAllWaresMemberShare>("PosModel.FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroupAllWaresMemberShare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupAllWaresMemberShare>("PosModel.FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroupAllWaresMemberShare", value);
                }
            }
        }

        /// <summary>
        /// Per-member share rows at the ware-category level. The relationship and role strings
        /// follow the same pattern as the all-wares shares.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroupWareCategoryMemberShare")]
        public EntityCollection<DiscountGroupWareCategoryMemberShare> DiscountGroupWareCategoryMemberShares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryMemberShare>("PosModel.FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroupWareCategoryMemberShare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryMemberShare>("PosModel.FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroupWareCategoryMemberShare", value);
                }
            }
        }

        /// <summary>
        /// Ware-group discount rules. The role string is singular while the property name is
        /// plural.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroupWareGroupDiscount")]
        public EntityCollection<DiscountGroupWareGroupDiscount> DiscountGroupWareGroupDiscounts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupDiscount>("PosModel.FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroupWareGroupDiscount");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupDiscount>("PosModel.FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroupWareGroupDiscount", value);
                }
            }
        }

        /// <summary>
        /// Per-member share rows at the ware-group level, the last of the group's share
        /// collections.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroupWareGroupMemberShare")]
        public EntityCollection<DiscountGroupWareGroupMemberShare> DiscountGroupWareGroupMemberShares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupMemberShare>("PosModel.FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroupWareGroupMemberShare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupMemberShare>("PosModel.FK_DiscountGroupWareGroupMemberShares_DiscountGroups", "DiscountGroupWareGroupMemberShare", value);
                }
            }
        }

        #endregion

    }
}
