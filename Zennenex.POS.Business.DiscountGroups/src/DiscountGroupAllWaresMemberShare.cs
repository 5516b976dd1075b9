/*
 * Holds one member's share record for a discount group: a remaining share count and the month it
 * was last updated. It exposes both plain integer ids and navigation references to the group and
 * the member. The factory and setters handle only the scalars, and the navigation properties go
 * through the RelationshipManager. Nothing in this class ties the ids to those references.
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
    
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="DiscountGroupAllWaresMemberShare")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DiscountGroupAllWaresMemberShare : EntityObject
    {
        /// <summary>
        /// Assigns all five non-nullable scalars through their setters, so change notices fire even
        /// though the object is detached. The Member and DiscountGroup references stay unset. For
        /// example, (1, 42, 3, 5, 0) gives MemberId 42, DiscountGroupId 3 and RemainingShareCount
        /// 5, but Member and DiscountGroup both return no entity until they are linked.
        /// </summary>
        public static DiscountGroupAllWaresMemberShare CreateDiscountGroupAllWaresMemberShare(int id, int memberId, int discountGroupId, int remainingShareCount, int lastUpdatedMonth)
        {
            DiscountGroupAllWaresMemberShare discountGroupAllWaresMemberShare = new DiscountGroupAllWaresMemberShare();
            discountGroupAllWaresMemberShare.Id = id;
            discountGroupAllWaresMemberShare.MemberId = memberId;
            discountGroupAllWaresMemberShare.DiscountGroupId = discountGroupId;
            discountGroupAllWaresMemberShare.RemainingShareCount = remainingShareCount;
            discountGroupAllWaresMemberShare.LastUpdatedMonth = lastUpdatedMonth;
            return discountGroupAllWaresMemberShare;
        }
        #region Primitive Properties
        /// <summary>
        /// Key property. It is the only setter here that returns early when the value is unchanged.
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
        /// Plain int id. Its setter does not touch the Member reference, and the Member setter does
        /// not touch this field, so the two can disagree unless both are set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int MemberId
        {
            get
            {
                return _MemberId;
            }
            set
            {
                OnMemberIdChanging(value);
                ReportPropertyChanging("MemberId");
                _MemberId = StructuralObject.SetValidValue(value, "MemberId");
                ReportPropertyChanged("MemberId");
                OnMemberIdChanged();
            }
        }
        private int _MemberId;
        partial void OnMemberIdChanging(int value);
        partial void OnMemberIdChanged();
        /// <summary>
        /// Plain int id, kept apart from the DiscountGroup reference in the same way that MemberId
        /// is kept apart from Member.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int DiscountGroupId
        {
            get
            {
                return _DiscountGroupId;
            }
            set
            {
                OnDiscountGroupIdChanging(value);
                ReportPropertyChanging("DiscountGroupId");
                _DiscountGroupId = StructuralObject.SetValidValue(value, "DiscountGroupId");
                ReportPropertyChanged("DiscountGroupId");
                OnDiscountGroupIdChanged();
            }
        }
        private int _DiscountGroupId;
        partial void OnDiscountGroupIdChanging(int value);
        partial void OnDiscountGroupIdChanged();
        /// <summary>
        /// Stored as given. Nothing here stops it from going negative, and nothing links it to the
        /// group's SaveShareMonthCount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int RemainingShareCount
        {
            get
            {
                return _RemainingShareCount;
            }
            set
            {
                OnRemainingShareCountChanging(value);
                ReportPropertyChanging("RemainingShareCount");
                _RemainingShareCount = StructuralObject.SetValidValue(value, "RemainingShareCount");
                ReportPropertyChanged("RemainingShareCount");
                OnRemainingShareCountChanged();
            }
        }
        private int _RemainingShareCount;
        partial void OnRemainingShareCountChanging(int value);
        partial void OnRemainingShareCountChanged();
        /// <summary>
        /// An int with no format or range applied by this class. It is compared with nothing here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int LastUpdatedMonth
        {
            get
            {
                return _LastUpdatedMonth;
            }
            set
            {
                OnLastUpdatedMonthChanging(value);
                ReportPropertyChanging("LastUpdatedMonth");
                _LastUpdatedMonth = StructuralObject.SetValidValue(value, "LastUpdatedMonth");
                ReportPropertyChanged("LastUpdatedMonth");
                OnLastUpdatedMonthChanged();
            }
        }
        private int _LastUpdatedMonth;
        partial void OnLastUpdatedMonthChanging(int value);
        partial void OnLastUpdatedMonthChanged();
        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// Other end of FK_DiscountGroupAllWaresMemberShares_DiscountGroups, through the role
        /// "DiscountGroup". Setting it makes this row appear in
        /// DiscountGroup.DiscountGroupAllWaresMemberShares.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroup")]
        public DiscountGroup DiscountGroup
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroup").Value = value;
            }
        }
        /// <summary>
        /// The EntityReference behind DiscountGroup. Its setter ignores null, so clearing the link
        /// has to go through the DiscountGroup property instead.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DiscountGroup> DiscountGroupReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DiscountGroup>("PosModel.FK_DiscountGroupAllWaresMemberShares_DiscountGroups", "DiscountGroup", value);
                }
            }
        }
        /// <summary>
        /// Uses a separate relationship, FK_DiscountGroupAllWaresMemberShares_MEMBER, with role
        /// "MEMBER". This is not the FK_MEMBER_DISCOUNT_GROUPS link that connects groups to
        /// members.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupAllWaresMemberShares_MEMBER", "MEMBER")]
        public MEMBER Member
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupAllWaresMemberShares_MEMBER", "MEMBER").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupAllWaresMemberShares_MEMBER", "MEMBER").Value = value;
            }
        }
        /// <summary>
        /// Underlying reference for Member, with the same null-ignoring setter as the other
        /// Reference properties.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MEMBER> MemberReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MEMBER>("PosModel.FK_DiscountGroupAllWaresMemberShares_MEMBER", "MEMBER");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MEMBER>("PosModel.FK_DiscountGroupAllWaresMemberShares_MEMBER", "MEMBER", value);
                }
            }
        }
        #endregion
    
    }
}
