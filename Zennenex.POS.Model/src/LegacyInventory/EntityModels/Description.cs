/*
 * Maps a ware description row from the DESCRIPTION table: a name and a price, plus branch, server
 * and activity flags. It links to its formula rows, to ware and ware-category links, and to
 * invoice-container last-version records. Clone copies only the scalar values, and equality
 * compares Id alone.
 */
using Zennenex.POS.Model.Sales.EntityModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("DESCRIPTION")]
    public class Description : IEquatable<Description>, ICloneable
    {
        /// <summary>
        /// Creates all four collections empty, so a new description can take links before it is
        /// saved.
        /// </summary>
        public Description()
        {
            this.Formulas = new HashSet<DescriptionFormula>();
            this.WareCategoryDescriptions = new HashSet<WareCategoryDescription>();
            this.WareDescriptions = new HashSet<WareDescription>();
            this.FactureContainerLastVersionDescriptions = new HashSet<FactureContainerDescriptionLastVersion>();
        }

        [Column("DESCRIPTION_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Limited to 100 characters by the StringLength attribute.
        /// </summary>
        [Column("DESCRIPTION_VC")]
        [StringLength(100)]
        public string Name { get; set; }

        [Column("DESCRIPTION_PRICE_IN")]
        public int Price { get; set; }

        /// <summary>
        /// These nullable columns have no Column attribute, so they map under their property names,
        /// and null stands for unset.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        public string ExternalAccountingId { get; set; }
        public bool? IsActive { get; set; }

        public virtual ICollection<DescriptionFormula> Formulas { get; set; }
        public virtual ICollection<WareCategoryDescription> WareCategoryDescriptions { get; set; }
        public virtual ICollection<FactureContainerDescriptionLastVersion> FactureContainerLastVersionDescriptions { get; set; }
        public virtual ICollection<WareDescription> WareDescriptions { get; set; }

        public bool Equals(Description other)
        {
            return this.Id == other.Id;
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the copy starts with four fresh
        /// empty collections and none of the source's links.
        /// </summary>
        public object Clone()
        {
            return new Description()
            {
                Id = this.Id,
                Name = this.Name,
                Price = this.Price,
                BranchId = this.BranchId,
                BranchEntityId = this.BranchEntityId,
                IsDefinedOnServer = this.IsDefinedOnServer,
                ExternalAccountingId = this.ExternalAccountingId,
                IsActive = this.IsActive
            };
        }
    }
}
