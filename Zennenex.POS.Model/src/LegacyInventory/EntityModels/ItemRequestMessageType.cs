/*
 * Lookup row that names a kind of item request message, with a required name of at most 100
 * characters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class ItemRequestMessageType
    {
        /// <summary>
        /// Not generated by the database, so each inserted row must carry its own Id.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Required]
        [StringLength(100)]
        public string Name { get; set; }

        public virtual ICollection<ItemRequestMessage> ItemRequestMessages { get; set; }
    }
}
