using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Zennenex.POS.Business {
    /// <summary>
    /// <para xml:lang="en">
    /// No Metadata Documentation available.
    /// </para>
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupWareCategoryMemberShare")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DiscountGroupWareCategoryMemberShare : EntityObject {
        /// <summary>
        /// <para xml:lang="en">
        /// Create a new DiscountGroupWareCategoryMemberShare object.
        /// </para>
        /// </summary>
        /// <param name="id">
        /// <para xml:lang="en">
        /// Initial value of the Id property.
        /// </para>
        /// </param>
        /// <param name="memberId">
        /// <para xml:lang="en">
        /// Initial value of the MemberId property.
        /// </para>
        /// </param>
        /// <param name="discountGroupId">
        /// <para xml:lang="en">
        /// Initial value of the DiscountGroupId property.
        /// </para>
        /// </param>
        /// <param name="wareCategoryId">
        /// <para xml:lang="en">
        /// Initial value of the WareCategoryId property.
        /// </para>
        /// </param>
        /// <param name="remainingShareCount">
        /// <para xml:lang="en">
        /// Initial value of the RemainingShareCount property.
        /// </para>
        /// </param>
        /// <param name="lastUpdatedDate">
        /// <para xml:lang="en">
        /// Initial value of the LastUpdatedDate property.
        /// </para>
        /// </param>
        public static DiscountGroupWareCategoryMemberShare CreateDiscountGroupWareCategoryMemberShare(global::System.Int32 id, global::System.Int32 memberId, global::System.Int32 discountGroupId, global::System.Int32 wareCategoryId, global::System.Int32 remainingShareCount, global::System.Int32 lastUpdatedDate) {
            return new DiscountGroupWareCategoryMemberShare {
                Id = id, 
                MemberId = memberId, 
                DiscountGroupId = discountGroupId, 
                WareCategoryId = wareCategoryId, 
                RemainingShareCount = remainingShareCount, 
                LastUpdatedDate = lastUpdatedDate
            };
        }
        private int _Id;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if ((this._Id != value)) {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _MemberId;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MemberId {
            get {
                return this._MemberId;
            }
            set {
                this.ReportPropertyChanging("MemberId");
                this._MemberId = StructuralObject.SetValidValue(value, "MemberId");
                this.ReportPropertyChanged("MemberId");
            }
        }
        private global::System.Int32 _DiscountGroupId;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DiscountGroupId {
            get {
                return this._DiscountGroupId;
            }
            set {
                this.ReportPropertyChanging("DiscountGroupId");
                this._DiscountGroupId = StructuralObject.SetValidValue(value, "DiscountGroupId");
                this.ReportPropertyChanged("DiscountGroupId");
            }
        }
        private global::System.Int32 _WareCategoryId;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WareCategoryId {
            get {
                return this._WareCategoryId;
            }
            set {
                this.ReportPropertyChanging("WareCategoryId");
                this._WareCategoryId = StructuralObject.SetValidValue(value, "WareCategoryId");
                this.ReportPropertyChanged("WareCategoryId");
            }
        }
        private global::System.Int32 _RemainingShareCount;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RemainingShareCount {
            get {
                return this._RemainingShareCount;
            }
            set {
                this.ReportPropertyChanging("RemainingShareCount");
                this._RemainingShareCount = StructuralObject.SetValidValue(value, "RemainingShareCount");
                this.ReportPropertyChanged("RemainingShareCount");
            }
        }
        private global::System.Int32 _LastUpdatedDate;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LastUpdatedDate {
            get {
                return this._LastUpdatedDate;
            }
            set {
                this.ReportPropertyChanging("LastUpdatedDate");
                this._LastUpdatedDate = StructuralObject.SetValidValue(value, "LastUpdatedDate");
                this.ReportPropertyChanged("LastUpdatedDate");
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroup")]
        public DiscountGroup DiscountGroup {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroup").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroup").Value = value;
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroup> DiscountGroupReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroup");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupWareCategoryMemberShares_DiscountGroups", "DiscountGroup", value);
                }
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryMemberShares_MEMBER", "MEMBER")]
        public MEMBER Member {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareCategoryMemberShares_MEMBER", "MEMBER").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareCategoryMemberShares_MEMBER", "MEMBER").Value = value;
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MEMBER> MemberReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareCategoryMemberShares_MEMBER", "MEMBER");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MEMBER>("PosModel.FK_DiscountGroupWareCategoryMemberShares_MEMBER", "MEMBER", value);
                }
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "WareCategory")]
        public WareCategory WareCategory {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "WareCategory").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "WareCategory").Value = value;
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WareCategory> WareCategoryReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "WareCategory");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "WareCategory", value);
                }
            }
        }
    }
    /// <summary>
    /// <para xml:lang="en">
    /// No Metadata Documentation available.
    /// </para>
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupWareCategoryUsageDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DiscountGroupWareCategoryUsageDetail : EntityObject {
        /// <summary>
        /// <para xml:lang="en">
        /// Create a new DiscountGroupWareCategoryUsageDetail object.
        /// </para>
        /// </summary>
        /// <param name="id">
        /// <para xml:lang="en">
        /// Initial value of the Id property.
        /// </para>
        /// </param>
        /// <param name="discountGroupUsageId">
        /// <para xml:lang="en">
        /// Initial value of the DiscountGroupUsageId property.
        /// </para>
        /// </param>
        /// <param name="wareCategoryId">
        /// <para xml:lang="en">
        /// Initial value of the WareCategoryId property.
        /// </para>
        /// </param>
        /// <param name="usedQuantity">
        /// <para xml:lang="en">
        /// Initial value of the UsedQuantity property.
        /// </para>
        /// </param>
        public static DiscountGroupWareCategoryUsageDetail CreateDiscountGroupWareCategoryUsageDetail(global::System.Int32 id, global::System.Int32 discountGroupUsageId, global::System.Int32 wareCategoryId, global::System.Double usedQuantity) {
            return new DiscountGroupWareCategoryUsageDetail {
                Id = id, 
                DiscountGroupUsageId = discountGroupUsageId, 
                WareCategoryId = wareCategoryId, 
                UsedQuantity = usedQuantity
            };
        }
        private int _Id;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if ((this._Id != value)) {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _DiscountGroupUsageId;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DiscountGroupUsageId {
            get {
                return this._DiscountGroupUsageId;
            }
            set {
                this.ReportPropertyChanging("DiscountGroupUsageId");
                this._DiscountGroupUsageId = StructuralObject.SetValidValue(value, "DiscountGroupUsageId");
                this.ReportPropertyChanged("DiscountGroupUsageId");
            }
        }
        private global::System.Int32 _WareCategoryId;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WareCategoryId {
            get {
                return this._WareCategoryId;
            }
            set {
                this.ReportPropertyChanging("WareCategoryId");
                this._WareCategoryId = StructuralObject.SetValidValue(value, "WareCategoryId");
                this.ReportPropertyChanged("WareCategoryId");
            }
        }
        private global::System.Double _UsedQuantity;
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double UsedQuantity {
            get {
                return this._UsedQuantity;
            }
            set {
                this.ReportPropertyChanging("UsedQuantity");
                this._UsedQuantity = StructuralObject.SetValidValue(value, "UsedQuantity");
                this.ReportPropertyChanged("UsedQuantity");
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupUsage")]
        public DiscountGroupUsage DiscountGroupUsage {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupUsage").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupUsage").Value = value;
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroupUsage> DiscountGroupUsageReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupUsage");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroupUsage>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_DiscountGroupUsages", "DiscountGroupUsage", value);
                }
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "WareCategory")]
        public WareCategory WARE_CATEGORY {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "WareCategory").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "WareCategory").Value = value;
            }
        }
        /// <summary>
        /// <para xml:lang="en">
        /// No Metadata Documentation available.
        /// </para>
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WareCategory> WARE_CATEGORYReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "WareCategory");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareCategory>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "WareCategory", value);
                }
            }
        }
    }
}
