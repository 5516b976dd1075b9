/*
 * Lookup row naming a kind of discount, with a DiscountGroups collection back to the groups that
 * use it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroupDiscountType
    {
        public DiscountGroupDiscountType()
        {
            DiscountGroups = new HashSet<DiscountGroup>();
        }

        /// <summary>
        /// The database does not generate Id, so code must give every new row its Id before insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }
        [Required]
        [StringLength(500)]
        public string Name { get; set; }

        public virtual ICollection<DiscountGroup> DiscountGroups { get; set; }
    }
}
