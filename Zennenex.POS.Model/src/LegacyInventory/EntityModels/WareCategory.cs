/*
 * Maps a ware category with its wares, its description links and an optional category type. The
 * constructor starts Wares and WareCategoryDescriptions as empty sets, and Equals compares Id
 * only. Clone copies the scalar fields and then copies downward: each ware through Ware.Clone,
 * each description link through its own Clone, and the category type when one is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class WareCategory : IEquatable<WareCategory>,ICloneable
    {
        public WareCategory()
        {
            Wares = new HashSet<Ware>();
            WareCategoryDescriptions = new HashSet<WareCategoryDescription>();
        }

        [Key]
        [Column("WARE_CATEGORY_ID")] public int Id { get; set; }

        /// <summary>
        /// The column is spelled WARE_CATEGOR_NAME_VC and the attribute keeps that spelling apart
        /// from the property name; Name holds at most 50 characters.
        /// </summary>
        [Column("WARE_CATEGOR_NAME_VC")]
        [StringLength(50)]
        public string Name { get; set; }

        [Column("WARE_CATEGORY_ACTIVE_BL")]
        public bool? IsActive { get; set; }

        [Column("WARE_CATEGORY_TYPE_ID")]
        public int? WareCategoryTypeId { get; set; }

        /// <summary>
        /// Unlike Ware.ShowInSMenu this flag is a non-nullable bool, so an unset category reads
        /// false.
        /// </summary>
        [Column("WARE_CATEGORY_SHOW_IN_SMENU_BL")]
        public bool ShowInSMenu { get; set; }

        [Column("WARE_CATEGORY_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("DefaultDiscountPercent")]
        public int? DefaultDiscountPercent { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public bool? IsDefinedOnServer { get; set; }

        public int? WareCategoryIndex { get; set; }
        public int? ImageId { get; set; }

        public virtual ICollection<Ware> Wares { get; set; }

        public virtual ICollection<WareCategoryDescription> WareCategoryDescriptions { get; set; }
        public virtual WareCategoryType WareCategoryType { get; set; }

        public bool Equals(WareCategory other)
        {
            return Id == other.Id;
        }

        public object Clone()
        {
            var category = new WareCategory();
            category.Id = Id;
            category.Name = Name;
            category.IsActive = IsActive;
            category.WareCategoryTypeId = WareCategoryTypeId;
            category.ShowInSMenu = ShowInSMenu;
            category.Descriptions = Descriptions;
            category.DefaultDiscountPercent = DefaultDiscountPercent;
            category.BranchId = BranchId;
            category.BranchEntityId = BranchEntityId;
            category.IsDefinedOnServer = IsDefinedOnServer;
            category.WareCategoryIndex = WareCategoryIndex;
            category.ImageId = ImageId;
            // Ware.Clone leaves WareCategory unset, so the copied wares do not point back to the
            // new category and each shows "--" as WareCategoryName, though each still carries the
            // copied WareCategoryId.
            foreach (var ware in Wares)
                category.Wares.Add(ware.Clone() as Ware);
            foreach (var desc in WareCategoryDescriptions)
                category.WareCategoryDescriptions.Add(desc.Clone() as WareCategoryDescription);
            // The type is copied only when loaded; its copy gets an empty WareCategories set, so
            // it does not link back to this category.
            if (WareCategoryType != null)
                category.WareCategoryType = WareCategoryType.Clone() as WareCategoryType;
            return category;
        }
    }
}
