/*
 * Defines the ware group entity that Entity Framework maps from the PosModel model: a key, a name
 * and a description, plus four one-to-many links to discount-group and ware-membership rows.
 * Scalar setters bracket each store with change notifications so the tracker sees old and new
 * values. The navigation collections have no fields and are looked up from the entity's
 * RelationshipManager by relationship name and target role. CreateWareGroup fills the scalars
 * through the same setters.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zennenex.POS.Business
{
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="WareGroup")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WareGroup : EntityObject
    {
        /// <summary>
        /// Entity key; the setter compares first, so assigning the value it already holds sends no
        /// notification and leaves the tracker untouched.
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
                    // The changing notice must come before the store and the changed notice after
                    // it, so the tracker can read the original value before it is replaced.
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    
        /// <summary>
        /// Required column; unlike Id, the setter has no equality check, so reassigning the same
        /// name still raises both notifications.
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
                this.ReportPropertyChanging("Name");
                // With isNullable false, SetValidValue throws on null, so a group never holds a
                // null name; an empty string passes.
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// Same non-null rule as Name, applied to the description text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Descriptions
        {
            get
            {
                return _Descriptions;
            }
            set
            {
                this.ReportPropertyChanging("Descriptions");
                _Descriptions = StructuralObject.SetValidValue(value, false, "Descriptions");
                this.ReportPropertyChanged("Descriptions");
            }
        }
        private string _Descriptions;
    
        /// <summary>
        /// Discount rows for this group; the getter asks the relationship manager on every call
        /// instead of caching the collection.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupDiscounts_WareGroups", "DiscountGroupWareGroupDiscount")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<DiscountGroupWareGroupDiscount> DiscountGroupWareGroupDiscounts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupDiscount>("PosModel.FK_DiscountGroupWareGroupDiscounts_WareGroups", "DiscountGroupWareGroupDiscount");
            }
            set
            {
                // A null assignment is ignored and the current collection stays; a non-null one
                // goes to InitializeRelatedCollection for this relationship and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupDiscount>("PosModel.FK_DiscountGroupWareGroupDiscounts_WareGroups", "DiscountGroupWareGroupDiscount", value);
                }
            }
        }

        /// <summary>
        /// Member share rows for this group, resolved through the same relationship-manager lookup
        /// as the discount rows.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupMemberShares_WareGroups", "DiscountGroupWareGroupMemberShare")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<DiscountGroupWareGroupMemberShare> DiscountGroupWareGroupMemberShares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupMemberShare>("PosModel.FK_DiscountGroupWareGroupMemberShares_WareGroups", "DiscountGroupWareGroupMemberShare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupMemberShare>("PosModel.FK_DiscountGroupWareGroupMemberShares_WareGroups", "DiscountGroupWareGroupMemberShare", value);
                }
            }
        }

        /// <summary>
        /// The relationship name string in the getter and setter must match the one in the
        /// attribute and model for the lookup to resolve.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_DiscountGroupWareGroupUsageDetails_WareGroups", "DiscountGroupWareGroupUsageDetail")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<DiscountGroupWareGroupUsageDetail> DiscountGroupWareGroupUsageDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareGroupUsageDetail>("PosModel.FK_DiscountGroupWareGroupUsageDetails_WareGroups", "DiscountGroupWareGroupUsageDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareGroupUsageDetail>("PosModel.FK_DiscountGroupWareGroupUsageDetails_WareGroups", "DiscountGroupWareGroupUsageDetail", value);
                }
            }
        }

        /// <summary>
        /// Membership rows linking wares to this group; the other end of this relationship is
        /// WareGroupWare.WareGroup, and the manager keeps both ends in step.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_WareGroupWares_WareGroup", "WareGroupWare")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<WareGroupWare> WareGroupWares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WareGroupWare>("PosModel.FK_WareGroupWares_WareGroup", "WareGroupWare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WareGroupWare>("PosModel.FK_WareGroupWares_WareGroup", "WareGroupWare", value);
                }
            }
        }

        /// <summary>
        /// Shows the group by its name, so an instance whose Name was never set yields null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Factory Method
    
        /// <summary>
        /// Create a new WareGroup object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="descriptions">Initial value of the Descriptions property.</param>
        public static WareGroup CreateWareGroup(int id, string name, string descriptions)
        {
            // Values go through the property setters, so a null name or description throws here,
            // and an id of 0 equals the field default, so the Id setter skips its notifications.
            WareGroup wareGroup = new WareGroup();
            wareGroup.Id = id;
            wareGroup.Name = name;
            wareGroup.Descriptions = descriptions;
            return wareGroup;
        }

        #endregion

    }
}
