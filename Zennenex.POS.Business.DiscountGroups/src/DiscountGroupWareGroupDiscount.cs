/*
 * Defines an Entity Framework entity for the PosModel type DiscountGroupWareGroupDiscount. It
 * holds six int columns and links to one DiscountGroup and one WareGroup. Each scalar setter runs
 * its partial Changing hook, reports the coming change to the change tracker, stores the value,
 * reports the change, then runs its Changed hook. The navigation properties keep no fields of
 * their own: they read and write through the RelationshipManager, keyed by relationship name and
 * role strings that must match the model. The factory fills every non-nullable scalar on a new,
 * unattached instance.
 */
namespace Zennenex.POS.Business
{
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupWareGroupDiscount")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class DiscountGroupWareGroupDiscount : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Assigns through the public setters, not the fields, so every partial hook and change
        /// report fires. Id is set first; because _Id starts at 0, passing id 0 skips Id's hooks
        /// and reports completely, while the other five always run.
        /// </summary>
        public static DiscountGroupWareGroupDiscount CreateDiscountGroupWareGroupDiscount(int id, int discountGroupId, int wareGroupId, int wareCount, int restaurantDiscountPercent, int groupDiscountPercent)
        {
            DiscountGroupWareGroupDiscount s = new DiscountGroupWareGroupDiscount();
            s.Id = id;
            s.DiscountGroupId = discountGroupId;
            s.WareGroupId = wareGroupId;
            s.WareCount = wareCount;
            s.RestaurantDiscountPercent = restaurantDiscountPercent;
            s.GroupDiscountPercent = groupDiscountPercent;
            return s;
        }
        /// <summary>
        /// EntityKeyProperty=true makes Id the entity key, and IsNullable=false means the model
        /// forbids null for this column.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only Id compares before assigning, so setting it to its current value raises
                // nothing. The setters below have no such check and report every assignment, even
                // one that leaves the value unchanged.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    // The tracker is told before the field changes and again after it, so an
                    // attached entity's state entry can keep the original value and mark this
                    // property modified.
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        /// <summary>
        /// These partial methods have no body here. If no other part of the class implements them,
        /// the compiler removes the calls from the setter, along with evaluation of their
        /// arguments.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DiscountGroupId
        {
            get
            {
                return _DiscountGroupId;
            }
            set
            {
                // The hook runs before ReportPropertyChanging, so an implementation can inspect or
                // reject the incoming value before the tracker hears of it.
                OnDiscountGroupIdChanging(value);
                ReportPropertyChanging("DiscountGroupId");
                _DiscountGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DiscountGroupId");
                ReportPropertyChanged("DiscountGroupId");
                OnDiscountGroupIdChanged();
            }
        }
        /// <summary>
        /// This plain scalar backs the DiscountGroupId column. It is written only through the
        /// setter above, never through the DiscountGroup navigation property below.
        /// </summary>
        private int _DiscountGroupId;
        partial void OnDiscountGroupIdChanging(int value);
        partial void OnDiscountGroupIdChanged();
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WareGroupId
        {
            get
            {
                return _WareGroupId;
            }
            set
            {
                OnWareGroupIdChanging(value);
                ReportPropertyChanging("WareGroupId");
                _WareGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "WareGroupId");
                ReportPropertyChanged("WareGroupId");
                OnWareGroupIdChanged();
            }
        }
        private int _WareGroupId;
        partial void OnWareGroupIdChanging(int value);
        partial void OnWareGroupIdChanged();
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WareCount
        {
            get
            {
                return _WareCount;
            }
            set
            {
                // The setter follows the same five-step order as DiscountGroupId; reordering the
                // Report calls around the assignment would let the tracker see the new value as
                // the original.
                OnWareCountChanging(value);
                ReportPropertyChanging("WareCount");
                _WareCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "WareCount");
                ReportPropertyChanged("WareCount");
                OnWareCountChanged();
            }
        }
        private int _WareCount;
        partial void OnWareCountChanging(int value);
        partial void OnWareCountChanged();
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RestaurantDiscountPercent
        {
            get
            {
                return _RestaurantDiscountPercent;
            }
            set
            {
                // The setter stores any int as given; no range check on the percent happens in
                // this class.
                OnRestaurantDiscountPercentChanging(value);
                ReportPropertyChanging("RestaurantDiscountPercent");
                _RestaurantDiscountPercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RestaurantDiscountPercent");
                ReportPropertyChanged("RestaurantDiscountPercent");
                OnRestaurantDiscountPercentChanged();
            }
        }
        private int _RestaurantDiscountPercent;
        partial void OnRestaurantDiscountPercentChanging(int value);
        partial void OnRestaurantDiscountPercentChanged();
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupDiscountPercent
        {
            get
            {
                return _GroupDiscountPercent;
            }
            set
            {
                OnGroupDiscountPercentChanging(value);
                ReportPropertyChanging("GroupDiscountPercent");
                _GroupDiscountPercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "GroupDiscountPercent");
                ReportPropertyChanged("GroupDiscountPercent");
                OnGroupDiscountPercentChanged();
            }
        }
        private int _GroupDiscountPercent;
        partial void OnGroupDiscountPercentChanging(int value);
        partial void OnGroupDiscountPercentChanged();
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related DiscountGroup out of XML and SOAP
        /// serialization, while DataMember keeps it in data-contract serialization.
        /// IsReference=true on the class lets shared or cyclic references survive that.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroup")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::Zennenex.POS.Business.DiscountGroup DiscountGroup
        {
            get
            {
                // Returns the tracked Value of the reference. This is null when no DiscountGroup
                // has been set, attached or loaded for this entity.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Zennenex.POS.Business.DiscountGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroup").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Zennenex.POS.Business.DiscountGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroup").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference object itself, which gives access to operations such as
        /// loading, that the plain DiscountGroup property hides. Browsable(false) keeps it out of
        /// designer property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Zennenex.POS.Business.DiscountGroup> DiscountGroupReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Zennenex.POS.Business.DiscountGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroup");
            }
            set
            {
                // A null assignment is silently ignored. A non-null reference is handed to
                // InitializeRelatedReference, which data-contract deserialization reaches through
                // the DataMember attribute.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Zennenex.POS.Business.DiscountGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_DiscountGroups", "DiscountGroup", value);
                }
            }
        }
        /// <summary>
        /// Mirrors DiscountGroup for the WareGroups relationship. The relationship name and the
        /// "WareGroup" role string must match the model's association exactly, or the
        /// RelationshipManager lookup fails.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupDiscounts_WareGroups", "WareGroup")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::Zennenex.POS.Business.WareGroup WareGroup
        {
            get
            {
                // Reading Value does not fetch anything here. An unloaded WareGroup reads as null
                // even when WareGroupId holds a number.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Zennenex.POS.Business.WareGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_WareGroups", "WareGroup").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Zennenex.POS.Business.WareGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_WareGroups", "WareGroup").Value = value;
            }
        }
        /// <summary>
        /// Returns the same EntityReference that the WareGroup property reads and writes, so a
        /// change made through either one shows through the other.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Zennenex.POS.Business.WareGroup> WareGroupReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Zennenex.POS.Business.WareGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_WareGroups", "WareGroup");
            }
            set
            {
                // As with DiscountGroupReference, null leaves the existing reference untouched
                // rather than clearing it. Clearing the link means setting WareGroup to null
                // instead.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Zennenex.POS.Business.WareGroup>("PosModel.FK_DiscountGroupWareGroupDiscounts_WareGroups", "WareGroup", value);
                }
            }
        }
    }
}
