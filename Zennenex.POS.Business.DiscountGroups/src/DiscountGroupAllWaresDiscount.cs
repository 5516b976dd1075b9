/*
 * Holds one all-wares discount rule of a discount group: a ware count and two whole-number
 * percentages. It links back to its group through the same relationship that
 * DiscountGroup.DiscountGroupAllWaresDiscounts uses. The setters follow the same hook and
 * change-tracker order as the group entity, and the key setter is the only one that skips equal
 * values.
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
    
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupAllWaresDiscount")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DiscountGroupAllWaresDiscount : EntityObject
    {
        /// <summary>
        /// Sets all four non-nullable scalars through their setters and leaves the group link
        /// unset. The rule therefore belongs to no group until DiscountGroups is assigned or it is
        /// added to a group's collection. For example, (7, 3, 10, 5) yields WareCount 3,
        /// RestaurantDiscountPercent 10 and GroupDiscountPercent 5.
        /// </summary>
        public static DiscountGroupAllWaresDiscount CreateDiscountGroupAllWaresDiscount(int id, int wareCount, int restaurantDiscountPercent, int groupDiscountPercent)
        {
            DiscountGroupAllWaresDiscount discountGroupAllWaresDiscount = new DiscountGroupAllWaresDiscount();
            discountGroupAllWaresDiscount.Id = id;
            discountGroupAllWaresDiscount.WareCount = wareCount;
            discountGroupAllWaresDiscount.RestaurantDiscountPercent = restaurantDiscountPercent;
            discountGroupAllWaresDiscount.GroupDiscountPercent = groupDiscountPercent;
            return discountGroupAllWaresDiscount;
        }
        #region Primitive Properties
        
        /// <summary>
        /// Key property. The equality check means that assigning the current value raises no change
        /// notice.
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
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();

        /// <summary>
        /// Plain int, with no check for zero or negative counts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int WareCount
        {
            get
            {
                return _WareCount;
            }
            set
            {
                OnWareCountChanging(value);
                ReportPropertyChanging("WareCount");
                _WareCount = StructuralObject.SetValidValue(value, "WareCount");
                ReportPropertyChanged("WareCount");
                OnWareCountChanged();
            }
        }
        private int _WareCount;
        partial void OnWareCountChanging(int value);
        partial void OnWareCountChanged();

        /// <summary>
        /// Both percentages are ints, so only whole percents can be stored, such as 10, never 12.5.
        /// SetValidValue does no range check, so values over 100 or below 0 are kept as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int RestaurantDiscountPercent
        {
            get
            {
                return _RestaurantDiscountPercent;
            }
            set
            {
                OnRestaurantDiscountPercentChanging(value);
                ReportPropertyChanging("RestaurantDiscountPercent");
                _RestaurantDiscountPercent = StructuralObject.SetValidValue(value, "RestaurantDiscountPercent");
                ReportPropertyChanged("RestaurantDiscountPercent");
                OnRestaurantDiscountPercentChanged();
            }
        }
        private int _RestaurantDiscountPercent;
        partial void OnRestaurantDiscountPercentChanging(int value);
        partial void OnRestaurantDiscountPercentChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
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
                _GroupDiscountPercent = StructuralObject.SetValidValue(value, "GroupDiscountPercent");
                ReportPropertyChanged("GroupDiscountPercent");
                OnGroupDiscountPercentChanged();
            }
        }
        private int _GroupDiscountPercent;
        partial void OnGroupDiscountPercentChanging(int value);
        partial void OnGroupDiscountPercentChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// Despite the plural name, this is a single reference: the group end of
        /// FK_DiscountGroupAllWaresDiscounts_DiscountGroups. Setting it adds this rule to that
        /// group's DiscountGroupAllWaresDiscounts collection through the shared relationship.
        /// </summary>
        [XmlIgnoreAttribute]
        [SoapIgnoreAttribute]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroups")]
        public DiscountGroup DiscountGroups
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroups").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroups").Value = value;
            }
        }
        
        /// <summary>
        /// Gives the underlying EntityReference for the same relationship. A null assignment is
        /// ignored, and a non-null one goes to InitializeRelatedReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroup> DiscountGroupsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroups");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresDiscounts_DiscountGroups", "DiscountGroups", value);
                }
            }
        }

        #endregion

    }
}
