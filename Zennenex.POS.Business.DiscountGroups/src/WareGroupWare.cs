/*
 * Defines the entity for one row linking a ware to a ware group: its own key, the two foreign-key
 * integers, and a single-valued reference to each side. Each reference is exposed twice, once as
 * the related object and once as the EntityReference that holds it, both resolved from the
 * RelationshipManager by relationship name and role. The group side is the same relationship that
 * WareGroup.WareGroupWares exposes as a collection.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zennenex.POS.Business
{
    [EdmEntityTypeAttribute(NamespaceName="PosModel", Name="WareGroupWare")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WareGroupWare : EntityObject
    {
        /// <summary>
        /// Entity key; assigning the value already held skips both notifications.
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
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    
        /// <summary>
        /// Group foreign key as a plain integer; with no equality check, every assignment raises
        /// both notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int WareGruopId
        {
            get
            {
                return _WareGruopId;
            }
            set
            {
                this.ReportPropertyChanging("WareGruopId");
                _WareGruopId = StructuralObject.SetValidValue(value, "WareGruopId");
                this.ReportPropertyChanged("WareGruopId");
            }
        }
        private int _WareGruopId;
    
        /// <summary>
        /// Ware foreign key, with the same unconditional notifications as WareGruopId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int WareId
        {
            get
            {
                return _WareId;
            }
            set
            {
                this.ReportPropertyChanging("WareId");
                _WareId = StructuralObject.SetValidValue(value, "WareId");
                this.ReportPropertyChanged("WareId");
            }
        }
        private int _WareId;
    
        /// <summary>
        /// Related ware; the getter returns the reference's Value, which is null when no ware is
        /// loaded or attached, and the setter reassigns the relationship through that same
        /// reference.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_WareGroupWares_WARE", "Ware")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public Ware WARE
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ware>("PosModel.FK_WareGroupWares_WARE", "Ware").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ware>("PosModel.FK_WareGroupWares_WARE", "Ware").Value = value;
            }
        }
        /// <summary>
        /// Gives the EntityReference itself, so callers can load the ware or read its key without
        /// the object; Browsable(false) hides it from property grids.
        /// </summary>
        [Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<Ware> WAREReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Ware>("PosModel.FK_WareGroupWares_WARE", "Ware");
            }
            set
            {
                // Null is ignored; a non-null reference is passed to InitializeRelatedReference
                // for this relationship and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Ware>("PosModel.FK_WareGroupWares_WARE", "Ware", value);
                }
            }
        }

        /// <summary>
        /// Owning group; same Value-based get and set as WARE, on the relationship whose other end
        /// is WareGroup.WareGroupWares.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("PosModel", "FK_WareGroupWares_WareGroup", "WareGroup")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public WareGroup WareGroup
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_WareGroupWares_WareGroup", "WareGroup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_WareGroupWares_WareGroup", "WareGroup").Value = value;
            }
        }
        /// <summary>
        /// EntityReference for the group, with the same null-ignoring setter as WAREReference.
        /// </summary>
        [Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<WareGroup> WareGroupReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WareGroup>("PosModel.FK_WareGroupWares_WareGroup", "WareGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WareGroup>("PosModel.FK_WareGroupWares_WareGroup", "WareGroup", value);
                }
            }
        }

        #region Factory Method
    
        /// <summary>
        /// Create a new WareGroupWare object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="wareGruopId">Initial value of the WareGruopId property.</param>
        /// <param name="wareId">Initial value of the WareId property.</param>
        public static WareGroupWare CreateWareGroupWare(int id, int wareGruopId, int wareId)
        {
            // Builds the link from raw ids only; neither navigation reference is set, and an id of
            // 0 equals the field default, so Id raises no notification.
            WareGroupWare wareGroupWare = new WareGroupWare();
            wareGroupWare.Id = id;
            wareGroupWare.WareGruopId = wareGruopId;
            wareGroupWare.WareId = wareId;
            return wareGroupWare;
        }

        #endregion

    }
}
