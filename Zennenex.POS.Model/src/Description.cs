/*
 * A named description with an integer Price. Wares, ware categories, facture containers and
 * temporary facture containers attach to it through link records, and each kind has its own
 * collection, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class Description
    {
        public Description()
        {
            FactureContainerDescriptions = new HashSet<FactureContainerDescription>();
            WareCategoryDescriptions = new HashSet<WareCategoryDescription>();
            WareDescriptions = new HashSet<WareDescription>();
            TempFactureContainerDescriptions = new HashSet<TempFactureContainerDescription>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public int Price { get; set; }
        /// <summary>
        /// LastModifiedDate, BranchId, BranchEntityId and IsDefinedOnServer are all nullable, so a
        /// description can exist with no branch at all; the same branch trio recurs on Member,
        /// Menu, Ware and the lookup types.
        /// </summary>
        public DateTime? LastModifiedDate { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        // Relations
        public virtual ICollection<FactureContainerDescription> FactureContainerDescriptions { get; set; }
        public virtual ICollection<WareCategoryDescription> WareCategoryDescriptions { get; set; }
        public virtual ICollection<WareDescription> WareDescriptions { get; set; }
        public virtual ICollection<TempFactureContainerDescription> TempFactureContainerDescriptions { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
