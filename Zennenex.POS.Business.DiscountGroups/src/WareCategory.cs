/*
 * Maps the PosModel WareCategory entity for the Entity Framework object layer. Its scalar columns
 * live in private fields behind setters that report each change to the change tracker. Four
 * navigation properties reach related objects through the RelationshipManager. Wares is the far
 * end of the FK_WARE_WARE_CATEGORY association that Ware.WareCategory reads, so both sides
 * describe the same links, and the other three collections connect the category to discount-group
 * records. ToString lets a category be shown by its Name.
 */
namespace Zennenex.POS.Business
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// IsReference=true lets a category and its Wares, which point back at it, be serialized once
    /// each with references instead of repeating or looping.
    /// </summary>
    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="PosModel", Name="WareCategory")]
    public class WareCategory : EntityObject
    {
        private int _Id;
        private string _Name;
        private bool? _IsActive;
        /// <summary>
        /// Stored as a nullable int, with no range check in its setter.
        /// </summary>
        private int? _Type;
        private DateTime? _LastModified;
        /// <summary>
        /// A non-nullable bool column, set by CreateWareCategory and otherwise left at false.
        /// </summary>
        private bool _WARE_CATEGORY_SHOW_IN_SMENU_BL;
        private int? _BranchId;
        private int? _BranchEntityId;
        private bool? _IsDefinedOnServer;
        private string _WARE_CATEGORY_DESCRIPTION_VC;

        /// <summary>
        /// Sets only the key and the one non-nullable bool, and every nullable field stays null. An
        /// id of 0 leaves the Id setter silent, since the new object's key is already 0.
        /// </summary>
        public static WareCategory CreateWareCategory(int id, bool wARE_CATEGORY_SHOW_IN_SMENU_BL)
        {
            return new WareCategory { Id = id, WARE_CATEGORY_SHOW_IN_SMENU_BL = wARE_CATEGORY_SHOW_IN_SMENU_BL };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Only a real change to the key raises notifications. The other setters report
                // even when the assigned value equals the stored one.
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // Changing is reported first so the tracker sees the old value before the field is
                // overwritten.
                this.ReportPropertyChanging("Name");
                // The true flag makes SetValidValue accept null, in line with IsNullable=true on
                // this column.
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                this._Type = StructuralObject.SetValidValue(value, "Type");
                this.ReportPropertyChanged("Type");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public DateTime? LastModified
        {
            get
            {
                return this._LastModified;
            }
            set
            {
                this.ReportPropertyChanging("LastModified");
                this._LastModified = StructuralObject.SetValidValue(value, "LastModified");
                this.ReportPropertyChanged("LastModified");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool WARE_CATEGORY_SHOW_IN_SMENU_BL
        {
            get
            {
                return this._WARE_CATEGORY_SHOW_IN_SMENU_BL;
            }
            set
            {
                this.ReportPropertyChanging("WARE_CATEGORY_SHOW_IN_SMENU_BL");
                this._WARE_CATEGORY_SHOW_IN_SMENU_BL = StructuralObject.SetValidValue(value, "WARE_CATEGORY_SHOW_IN_SMENU_BL");
                this.ReportPropertyChanged("WARE_CATEGORY_SHOW_IN_SMENU_BL");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? BranchId
        {
            get
            {
                return this._BranchId;
            }
            set
            {
                this.ReportPropertyChanging("BranchId");
                this._BranchId = StructuralObject.SetValidValue(value, "BranchId");
                this.ReportPropertyChanged("BranchId");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? BranchEntityId
        {
            get
            {
                return this._BranchEntityId;
            }
            set
            {
                this.ReportPropertyChanging("BranchEntityId");
                this._BranchEntityId = StructuralObject.SetValidValue(value, "BranchEntityId");
                this.ReportPropertyChanged("BranchEntityId");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? IsDefinedOnServer
        {
            get
            {
                return this._IsDefinedOnServer;
            }
            set
            {
                this.ReportPropertyChanging("IsDefinedOnServer");
                this._IsDefinedOnServer = StructuralObject.SetValidValue(value, "IsDefinedOnServer");
                this.ReportPropertyChanged("IsDefinedOnServer");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string WARE_CATEGORY_DESCRIPTION_VC
        {
            get
            {
                return this._WARE_CATEGORY_DESCRIPTION_VC;
            }
            set
            {
                this.ReportPropertyChanging("WARE_CATEGORY_DESCRIPTION_VC");
                // Follows the same nullable-string rule as Name: a null is accepted and stored.
                this._WARE_CATEGORY_DESCRIPTION_VC = StructuralObject.SetValidValue(value, true, "WARE_CATEGORY_DESCRIPTION_VC");
                this.ReportPropertyChanged("WARE_CATEGORY_DESCRIPTION_VC");
            }
        }

        /// <summary>
        /// Hidden from XML and SOAP output but kept for data contract serialization. The
        /// relationship and role names must match the PosModel association for the lookup to
        /// resolve.
        /// </summary>
        [XmlIgnore, SoapIgnore, DataMember, EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "DiscountGroupWareCategoryDiscounts")]
        public EntityCollection<DiscountGroupWareCategoryDiscount> DiscountGroupWareCategoryDiscounts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryDiscount>("PosModel.FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "DiscountGroupWareCategoryDiscounts");
            }
            set
            {
                // Assigning null is ignored; only a non-null collection is installed as this end
                // of the relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryDiscount>("PosModel.FK_DiscountGroupWareCategoryDiscounts_WARE_CATEGORY", "DiscountGroupWareCategoryDiscounts", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore, DataMember, EdmRelationshipNavigationProperty("PosModel", "FK_WARE_WARE_CATEGORY", "WARE")]
        public EntityCollection<Ware> Wares
        {
            get
            {
                // Same association as Ware.WareCategory, seen from the category side under the
                // WARE role. A ware added to this collection therefore reports this category from
                // its own WareCategory property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Ware>("PosModel.FK_WARE_WARE_CATEGORY", "WARE");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Ware>("PosModel.FK_WARE_WARE_CATEGORY", "WARE", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore, EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "DiscountGroupWareCategoryMemberShare"), DataMember]
        public EntityCollection<DiscountGroupWareCategoryMemberShare> DiscountGroupWareCategoryMemberShares
        {
            get
            {
                // Fetched from the RelationshipManager on each read, like the other collections;
                // no field backs it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryMemberShare>("PosModel.FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "DiscountGroupWareCategoryMemberShare");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryMemberShare>("PosModel.FK_DiscountGroupWareCategoryMemberShares_WARE_CATEGORY", "DiscountGroupWareCategoryMemberShare", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore, EdmRelationshipNavigationProperty("PosModel", "FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "DiscountGroupWareCategoryUsageDetail"), DataMember]
        public EntityCollection<DiscountGroupWareCategoryUsageDetail> DiscountGroupWareCategoryUsageDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DiscountGroupWareCategoryUsageDetail>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "DiscountGroupWareCategoryUsageDetail");
            }
            set
            {
                // As with the other collection setters, null is skipped rather than clearing the
                // relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DiscountGroupWareCategoryUsageDetail>("PosModel.FK_DiscountGroupWareCategoryUsageDetails_WARE_CATEGORY", "DiscountGroupWareCategoryUsageDetail", value);
                }
            }
        }

        /// <summary>
        /// Returns Name unchanged, with no fallback text, so lists and combo boxes that call
        /// ToString show the category by its name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
