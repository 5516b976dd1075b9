/*
 * Maps one row of the PosModel Ware entity for the Entity Framework object layer. Each scalar
 * column lives in a private backing field behind a property whose setter reports the change to the
 * change tracker. Every setter calls ReportPropertyChanging before it stores the value and
 * ReportPropertyChanged after, so an attached context can record both the original and the new
 * value. The three navigation properties at the end have no fields of their own. They read and
 * write related FactureContainer, WareCategory and WareGroupWare objects through the
 * RelationshipManager that EntityObject supplies, keyed by relationship and role names that must
 * match the model.
 */
namespace Zennenex.POS.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// EdmEntityType ties this class to the Ware type of the PosModel conceptual model, so every
    /// property marked EdmScalarProperty must carry a name that exists in that model. DataContract
    /// with IsReference set makes the data contract serializer write each object once and then
    /// refer back to it. That lets a Ware that reaches itself through WareCategory.Wares be
    /// serialized without looping.
    /// </summary>
    [Serializable, EdmEntityType(NamespaceName="PosModel", Name="Ware"), DataContract(IsReference=true)]
    public class Ware : EntityObject
    {
        /// <summary>
        /// Backing field of the entity key. Its property is the only one here whose setter skips
        /// the notifications when the value is unchanged.
        /// </summary>
        private int _Id;
        /// <summary>
        /// Nullable fields match columns marked IsNullable=true in their EdmScalarProperty
        /// attributes, so null means no value was stored rather than zero or false.
        /// </summary>
        private int? _GiveFoodPlaceId;
        private string _Name;
        private int? _Price;
        private bool? _IsActive;
        private string _Description;
        private string _Keyboard;
        /// <summary>
        /// CreateDate and LastModified are only stored here; nothing in this class fills them in
        /// when the object is created or changed.
        /// </summary>
        private DateTime? _CreateDate;
        private string _Barcode;
        /// <summary>
        /// A double, unlike the integer columns, so a quantity such as 2.5 can be held.
        /// </summary>
        private double? _AvailableQuantity;
        private bool? _UseWareTransaction;
        private DateTime? _LastModified;
        private bool? _IsSpecialOffer;
        private string _Ingredients;
        private string _NutritionFacts;
        /// <summary>
        /// A plain bool because its column is declared non-nullable. A new Ware holds false until
        /// CreateWare or the setter assigns it.
        /// </summary>
        private bool _WARE_SHOW_IN_SMENU_BL;
        private int? _BranchId;
        private int? _BranchEntityId;
        private bool? _IsDefinedOnServer;
        private bool? _WARE_PRINT_LABEL_BL;
        private bool? _UseFactureTax;
        /// <summary>
        /// The tax and service percentages are whole numbers; this type cannot hold a fractional
        /// rate.
        /// </summary>
        private int? _TaxPercent;
        private bool? _UseFactureServiceTax;
        private int? _Service0TaxPercent;
        private int? _Service1TaxPercent;
        private int? _Service2TaxPercent;
        private int? _DefaultDiscount;

        /// <summary>
        /// Builds a Ware with only the two properties whose columns are non-nullable and leaves
        /// every other field null. The object initializer runs the public setters, so the usual
        /// change notifications fire. With id equal to 0 the Id setter does nothing, because the
        /// new object's key already holds 0.
        /// </summary>
        public static Ware CreateWare(int id, bool wARE_SHOW_IN_SMENU_BL)
        {
            return new Ware { Id = id, WARE_SHOW_IN_SMENU_BL = wARE_SHOW_IN_SMENU_BL };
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
                // Comparing first means that assigning the current key again raises no
                // notifications, so the key is reported as modified only when it really changes.
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? GiveFoodPlaceId
        {
            get
            {
                return this._GiveFoodPlaceId;
            }
            set
            {
                // Changing is reported before the field is overwritten so the tracker can still
                // read the original value. Unlike Id, assigning the value already stored still
                // goes through both notifications.
                this.ReportPropertyChanging("GiveFoodPlaceId");
                this._GiveFoodPlaceId = StructuralObject.SetValidValue(value, "GiveFoodPlaceId");
                this.ReportPropertyChanged("GiveFoodPlaceId");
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
                this.ReportPropertyChanging("Name");
                // The true argument lets SetValidValue accept a null string, in line with
                // IsNullable=true. The value-type overloads used for the other columns take no
                // such flag.
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                this.ReportPropertyChanging("Price");
                this._Price = StructuralObject.SetValidValue(value, "Price");
                this.ReportPropertyChanged("Price");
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
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                this._Description = StructuralObject.SetValidValue(value, true, "Description");
                this.ReportPropertyChanged("Description");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Keyboard
        {
            get
            {
                return this._Keyboard;
            }
            set
            {
                this.ReportPropertyChanging("Keyboard");
                this._Keyboard = StructuralObject.SetValidValue(value, true, "Keyboard");
                this.ReportPropertyChanged("Keyboard");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public DateTime? CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                this.ReportPropertyChanging("CreateDate");
                // A nullable DateTime is stored exactly as given, with no conversion of its Kind
                // or time zone here.
                this._CreateDate = StructuralObject.SetValidValue(value, "CreateDate");
                this.ReportPropertyChanged("CreateDate");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Barcode
        {
            get
            {
                return this._Barcode;
            }
            set
            {
                this.ReportPropertyChanging("Barcode");
                this._Barcode = StructuralObject.SetValidValue(value, true, "Barcode");
                this.ReportPropertyChanged("Barcode");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public double? AvailableQuantity
        {
            get
            {
                return this._AvailableQuantity;
            }
            set
            {
                this.ReportPropertyChanging("AvailableQuantity");
                this._AvailableQuantity = StructuralObject.SetValidValue(value, "AvailableQuantity");
                this.ReportPropertyChanged("AvailableQuantity");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? UseWareTransaction
        {
            get
            {
                return this._UseWareTransaction;
            }
            set
            {
                this.ReportPropertyChanging("UseWareTransaction");
                this._UseWareTransaction = StructuralObject.SetValidValue(value, "UseWareTransaction");
                this.ReportPropertyChanged("UseWareTransaction");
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

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? IsSpecialOffer
        {
            get
            {
                return this._IsSpecialOffer;
            }
            set
            {
                this.ReportPropertyChanging("IsSpecialOffer");
                this._IsSpecialOffer = StructuralObject.SetValidValue(value, "IsSpecialOffer");
                this.ReportPropertyChanged("IsSpecialOffer");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Ingredients
        {
            get
            {
                return this._Ingredients;
            }
            set
            {
                this.ReportPropertyChanging("Ingredients");
                this._Ingredients = StructuralObject.SetValidValue(value, true, "Ingredients");
                this.ReportPropertyChanged("Ingredients");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string NutritionFacts
        {
            get
            {
                return this._NutritionFacts;
            }
            set
            {
                this.ReportPropertyChanging("NutritionFacts");
                this._NutritionFacts = StructuralObject.SetValidValue(value, true, "NutritionFacts");
                this.ReportPropertyChanged("NutritionFacts");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool WARE_SHOW_IN_SMENU_BL
        {
            get
            {
                return this._WARE_SHOW_IN_SMENU_BL;
            }
            set
            {
                this.ReportPropertyChanging("WARE_SHOW_IN_SMENU_BL");
                // The column is non-nullable, but a bool can never be null anyway, so the
                // value-type overload is used with no nullability flag.
                this._WARE_SHOW_IN_SMENU_BL = StructuralObject.SetValidValue(value, "WARE_SHOW_IN_SMENU_BL");
                this.ReportPropertyChanged("WARE_SHOW_IN_SMENU_BL");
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
                // BranchId and BranchEntityId are plain integer columns, not navigation
                // properties, so changing them touches no RelationshipManager end.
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
        public bool? WARE_PRINT_LABEL_BL
        {
            get
            {
                return this._WARE_PRINT_LABEL_BL;
            }
            set
            {
                this.ReportPropertyChanging("WARE_PRINT_LABEL_BL");
                this._WARE_PRINT_LABEL_BL = StructuralObject.SetValidValue(value, "WARE_PRINT_LABEL_BL");
                this.ReportPropertyChanged("WARE_PRINT_LABEL_BL");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? UseFactureTax
        {
            get
            {
                return this._UseFactureTax;
            }
            set
            {
                this.ReportPropertyChanging("UseFactureTax");
                this._UseFactureTax = StructuralObject.SetValidValue(value, "UseFactureTax");
                this.ReportPropertyChanged("UseFactureTax");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? TaxPercent
        {
            get
            {
                return this._TaxPercent;
            }
            set
            {
                this.ReportPropertyChanging("TaxPercent");
                this._TaxPercent = StructuralObject.SetValidValue(value, "TaxPercent");
                this.ReportPropertyChanged("TaxPercent");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? UseFactureServiceTax
        {
            get
            {
                return this._UseFactureServiceTax;
            }
            set
            {
                this.ReportPropertyChanging("UseFactureServiceTax");
                this._UseFactureServiceTax = StructuralObject.SetValidValue(value, "UseFactureServiceTax");
                this.ReportPropertyChanged("UseFactureServiceTax");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? Service0TaxPercent
        {
            get
            {
                return this._Service0TaxPercent;
            }
            set
            {
                this.ReportPropertyChanging("Service0TaxPercent");
                this._Service0TaxPercent = StructuralObject.SetValidValue(value, "Service0TaxPercent");
                this.ReportPropertyChanged("Service0TaxPercent");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? Service1TaxPercent
        {
            get
            {
                return this._Service1TaxPercent;
            }
            set
            {
                this.ReportPropertyChanging("Service1TaxPercent");
                this._Service1TaxPercent = StructuralObject.SetValidValue(value, "Service1TaxPercent");
                this.ReportPropertyChanged("Service1TaxPercent");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? Service2TaxPercent
        {
            get
            {
                return this._Service2TaxPercent;
            }
            set
            {
                this.ReportPropertyChanging("Service2TaxPercent");
                this._Service2TaxPercent = StructuralObject.SetValidValue(value, "Service2TaxPercent");
                this.ReportPropertyChanged("Service2TaxPercent");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? DefaultDiscount
        {
            get
            {
                return this._DefaultDiscount;
            }
            set
            {
                this.ReportPropertyChanging("DefaultDiscount");
                this._DefaultDiscount = StructuralObject.SetValidValue(value, "DefaultDiscount");
                this.ReportPropertyChanged("DefaultDiscount");
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore drop this collection from XML and SOAP output, while DataMember
        /// keeps it in data contract serialization. The relationship name and the FACTURE_CONTAINER
        /// role must match the PosModel association exactly for the lookup to resolve.
        /// </summary>
        [XmlIgnore, SoapIgnore, DataMember, EdmRelationshipNavigationProperty("PosModel", "FK_FACTURE__R2_WARE", "FACTURE_CONTAINER")]
        public EntityCollection<FactureContainer> FactureContainers
        {
            get
            {
                // There is no backing field; the collection is fetched from the
                // RelationshipManager on each read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FactureContainer>("PosModel.FK_FACTURE__R2_WARE", "FACTURE_CONTAINER");
            }
            set
            {
                // Assigning null is ignored, so this setter cannot detach the collection. A
                // non-null collection is passed to InitializeRelatedCollection to become this end
                // of the relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FactureContainer>("PosModel.FK_FACTURE__R2_WARE", "FACTURE_CONTAINER", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore, EdmRelationshipNavigationProperty("PosModel", "FK_WARE_WARE_CATEGORY", "WareCategory"), DataMember]
        public WareCategory WareCategory
        {
            get
            {
                // Reads the single related category through the reference's Value, which is null
                // when the reference holds no category. This is the same FK_WARE_WARE_CATEGORY
                // association that WareCategory.Wares uses from the other end, with the
                // WareCategory role here and WARE there.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_WARE_WARE_CATEGORY", "WareCategory").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_WARE_WARE_CATEGORY", "WareCategory").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself for callers that need its Load method or EntityKey
        /// rather than just the category. Browsable(false) hides it from property grids.
        /// </summary>
        [Browsable(false), DataMember]
        public EntityReference<WareCategory> WareCategoryReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareCategory>("PosModel.FK_WARE_WARE_CATEGORY", "WareCategory");
            }
            set
            {
                // Same null rule as the collection setters: a null assignment leaves the current
                // reference in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareCategory>("PosModel.FK_WARE_WARE_CATEGORY", "WareCategory", value);
                }
            }
        }

        /// <summary>
        /// Collection of WareGroupWare link objects for this ware. It has the same serialization
        /// attributes and the same null-ignoring setter as FactureContainers, under its own
        /// association name.
        /// </summary>
        [XmlIgnore, SoapIgnore, DataMember, EdmRelationshipNavigationProperty("PosModel", "FK_WareGroupWares_WARE", "WareGroupWare")]
        public EntityCollection<WareGroupWare> WareGroupWares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WareGroupWare>("PosModel.FK_WareGroupWares_WARE", "WareGroupWare");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WareGroupWare>("PosModel.FK_WareGroupWares_WARE", "WareGroupWare", value);
                }
            }
        }
    }
}
