using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zennenex.POS.Business
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupAllWaresUsageDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DiscountGroupAllWaresUsageDetail : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DiscountGroupAllWaresUsageDetail object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="discountGroupUsageId">Initial value of the DiscountGroupUsageId property.</param>
        /// <param name="usedQuantity">Initial value of the UsedQuantity property.</param>
        public static DiscountGroupAllWaresUsageDetail CreateDiscountGroupAllWaresUsageDetail(global::System.Int32 id, global::System.Int32 discountGroupUsageId, global::System.Double usedQuantity)
        {
            DiscountGroupAllWaresUsageDetail discountGroupAllWaresUsageDetail = new DiscountGroupAllWaresUsageDetail();
            discountGroupAllWaresUsageDetail.Id = id;
            discountGroupAllWaresUsageDetail.DiscountGroupUsageId = discountGroupUsageId;
            discountGroupAllWaresUsageDetail.UsedQuantity = usedQuantity;
            return discountGroupAllWaresUsageDetail;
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
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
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
                ReportPropertyChanging("DiscountGroupUsageId");
                _DiscountGroupUsageId = StructuralObject.SetValidValue(value, "DiscountGroupUsageId");
                ReportPropertyChanged("DiscountGroupUsageId");
            }
        }
        private global::System.Int32 _DiscountGroupUsageId;
    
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
                ReportPropertyChanging("UsedQuantity");
                _UsedQuantity = StructuralObject.SetValidValue(value, "UsedQuantity");
                ReportPropertyChanged("UsedQuantity");
            }
        }
        private global::System.Double _UsedQuantity;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupUsage")]
        public DiscountGroupUsage DiscountGroupUsage
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupUsage").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupUsage").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupUsage");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupUsage", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupDiscountType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DiscountGroupDiscountType : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DiscountGroupDiscountType object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static DiscountGroupDiscountType CreateDiscountGroupDiscountType(global::System.Int32 id, global::System.String name)
        {
            DiscountGroupDiscountType discountGroupDiscountType = new DiscountGroupDiscountType();
            discountGroupDiscountType.Id = id;
            discountGroupDiscountType.Name = name;
            return discountGroupDiscountType;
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
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroups")]
        public EntityCollection<DiscountGroup> DiscountGroups
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroup>("PosModel.FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroups");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroup>("PosModel.FK_DiscountGroups_DiscountGroupDiscountTypes", "DiscountGroups", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupUsage")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DiscountGroupUsage : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DiscountGroupUsage object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="restaurantDiscountPrice">Initial value of the RestaurantDiscountPrice property.</param>
        /// <param name="isRestaurantDiscountAppliedOnFacture">Initial value of the IsRestaurantDiscountAppliedOnFacture property.</param>
        /// <param name="groupDiscountPrice">Initial value of the GroupDiscountPrice property.</param>
        /// <param name="isGroupDiscountAppliedOnFacture">Initial value of the IsGroupDiscountAppliedOnFacture property.</param>
        public static DiscountGroupUsage CreateDiscountGroupUsage(global::System.Int32 id, global::System.Int32 restaurantDiscountPrice, global::System.Boolean isRestaurantDiscountAppliedOnFacture, global::System.Int32 groupDiscountPrice, global::System.Boolean isGroupDiscountAppliedOnFacture)
        {
            DiscountGroupUsage discountGroupUsage = new DiscountGroupUsage();
            discountGroupUsage.Id = id;
            discountGroupUsage.RestaurantDiscountPrice = restaurantDiscountPrice;
            discountGroupUsage.IsRestaurantDiscountAppliedOnFacture = isRestaurantDiscountAppliedOnFacture;
            discountGroupUsage.GroupDiscountPrice = groupDiscountPrice;
            discountGroupUsage.IsGroupDiscountAppliedOnFacture = isGroupDiscountAppliedOnFacture;
            return discountGroupUsage;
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
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RestaurantDiscountPrice
        {
            get
            {
                return _RestaurantDiscountPrice;
            }
            set
            {
                ReportPropertyChanging("RestaurantDiscountPrice");
                _RestaurantDiscountPrice = StructuralObject.SetValidValue(value, "RestaurantDiscountPrice");
                ReportPropertyChanged("RestaurantDiscountPrice");
            }
        }
        private global::System.Int32 _RestaurantDiscountPrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsRestaurantDiscountAppliedOnFacture
        {
            get
            {
                return _IsRestaurantDiscountAppliedOnFacture;
            }
            set
            {
                ReportPropertyChanging("IsRestaurantDiscountAppliedOnFacture");
                _IsRestaurantDiscountAppliedOnFacture = StructuralObject.SetValidValue(value, "IsRestaurantDiscountAppliedOnFacture");
                ReportPropertyChanged("IsRestaurantDiscountAppliedOnFacture");
            }
        }
        private global::System.Boolean _IsRestaurantDiscountAppliedOnFacture;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 GroupDiscountPrice
        {
            get
            {
                return _GroupDiscountPrice;
            }
            set
            {
                ReportPropertyChanging("GroupDiscountPrice");
                _GroupDiscountPrice = StructuralObject.SetValidValue(value, "GroupDiscountPrice");
                ReportPropertyChanged("GroupDiscountPrice");
            }
        }
        private global::System.Int32 _GroupDiscountPrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsGroupDiscountAppliedOnFacture
        {
            get
            {
                return _IsGroupDiscountAppliedOnFacture;
            }
            set
            {
                ReportPropertyChanging("IsGroupDiscountAppliedOnFacture");
                _IsGroupDiscountAppliedOnFacture = StructuralObject.SetValidValue(value, "IsGroupDiscountAppliedOnFacture");
                ReportPropertyChanged("IsGroupDiscountAppliedOnFacture");
            }
        }
        private global::System.Boolean _IsGroupDiscountAppliedOnFacture;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DiscountablePrice
        {
            get
            {
                return _DiscountablePrice;
            }
            set
            {
                ReportPropertyChanging("DiscountablePrice");
                _DiscountablePrice = StructuralObject.SetValidValue(value, "DiscountablePrice");
                ReportPropertyChanged("DiscountablePrice");
            }
        }
        private Nullable<global::System.Int32> _DiscountablePrice;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupUsage_DiscountGroups", "DiscountGroups")]
        public DiscountGroup DiscountGroups
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupUsage_DiscountGroups", "DiscountGroups").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupUsage_DiscountGroups", "DiscountGroups").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroup> DiscountGroupsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupUsage_DiscountGroups", "DiscountGroups");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupUsage_DiscountGroups", "DiscountGroups", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupUsage_FACTURE", "FACTURE")]
        public Facture Facture
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facture>("PosModel.FK_DiscountGroupUsage_FACTURE", "FACTURE").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facture>("PosModel.FK_DiscountGroupUsage_FACTURE", "FACTURE").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facture>("PosModel.FK_DiscountGroupUsage_FACTURE", "FACTURE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facture>("PosModel.FK_DiscountGroupUsage_FACTURE", "FACTURE", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupUsage_MEMBER", "MEMBER")]
        public MEMBER Member
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupUsage_MEMBER", "MEMBER").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupUsage_MEMBER", "MEMBER").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupUsage_MEMBER", "MEMBER");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MEMBER>("PosModel.FK_DiscountGroupUsage_MEMBER", "MEMBER", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupAllWaresUsageDetail")]
        public EntityCollection<DiscountGroupAllWaresUsageDetail> DiscountGroupAllWaresUsageDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupAllWaresUsageDetail>("PosModel.FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupAllWaresUsageDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupAllWaresUsageDetail>("PosModel.FK_DiscountGroupAllWaresUsageDetails_DiscountGroupUsages", "DiscountGroupAllWaresUsageDetail", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupWareCategoryUsageDetail")]
        public EntityCollection<DiscountGroupWareCategoryUsageDetail> DiscountGroupWareCategoryUsageDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryUsageDetail>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupWareCategoryUsageDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryUsageDetail>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupWareCategoryUsageDetail", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupWareGroupUsageDetail")]
        public EntityCollection<DiscountGroupWareGroupUsageDetail> DiscountGroupWareGroupUsageDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupUsageDetail>("PosModel.FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupWareGroupUsageDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupUsageDetail>("PosModel.FK_DiscountGroupWareGroupUsageDetails_DiscountGroupUsages", "DiscountGroupWareGroupUsageDetail", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupWareCategoryDiscount")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DiscountGroupWareCategoryDiscount : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DiscountGroupWareCategoryDiscount object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="wareCount">Initial value of the WareCount property.</param>
        /// <param name="restaurantDiscountPercent">Initial value of the RestaurantDiscountPercent property.</param>
        /// <param name="groupDiscountPercent">Initial value of the GroupDiscountPercent property.</param>
        public static DiscountGroupWareCategoryDiscount CreateDiscountGroupWareCategoryDiscount(global::System.Int32 id, global::System.Int32 wareCount, global::System.Int32 restaurantDiscountPercent, global::System.Int32 groupDiscountPercent)
        {
            DiscountGroupWareCategoryDiscount discountGroupWareCategoryDiscount = new DiscountGroupWareCategoryDiscount();
            discountGroupWareCategoryDiscount.Id = id;
            discountGroupWareCategoryDiscount.WareCount = wareCount;
            discountGroupWareCategoryDiscount.RestaurantDiscountPercent = restaurantDiscountPercent;
            discountGroupWareCategoryDiscount.GroupDiscountPercent = groupDiscountPercent;
            return discountGroupWareCategoryDiscount;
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
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WareCount
        {
            get
            {
                return _WareCount;
            }
            set
            {
                ReportPropertyChanging("WareCount");
                _WareCount = StructuralObject.SetValidValue(value, "WareCount");
                ReportPropertyChanged("WareCount");
            }
        }
        private global::System.Int32 _WareCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RestaurantDiscountPercent
        {
            get
            {
                return _RestaurantDiscountPercent;
            }
            set
            {
                ReportPropertyChanging("RestaurantDiscountPercent");
                _RestaurantDiscountPercent = StructuralObject.SetValidValue(value, "RestaurantDiscountPercent");
                ReportPropertyChanged("RestaurantDiscountPercent");
            }
        }
        private global::System.Int32 _RestaurantDiscountPercent;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 GroupDiscountPercent
        {
            get
            {
                return _GroupDiscountPercent;
            }
            set
            {
                ReportPropertyChanging("GroupDiscountPercent");
                _GroupDiscountPercent = StructuralObject.SetValidValue(value, "GroupDiscountPercent");
                ReportPropertyChanged("GroupDiscountPercent");
            }
        }
        private global::System.Int32 _GroupDiscountPercent;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroups")]
        public DiscountGroup DiscountGroups
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroups").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroups").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroup> DiscountGroupsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroups");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryDiscounts_DiscountGroups", "DiscountGroups", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "WareCategory")]
        public WareCategory WareCategory
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "WareCategory").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "WareCategory").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WareCategory> WareCategoryReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "WareCategory");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "WareCategory", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
