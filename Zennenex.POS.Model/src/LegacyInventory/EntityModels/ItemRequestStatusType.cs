/*
 * Lookup row that names an item request status, with a required name of at most 100 characters;
 * the constructor starts its ItemRequests collection empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class ItemRequestStatusType
    {
        public ItemRequestStatusType()
        {
            this.ItemRequests = new HashSet<ItemRequest>();
        }

        /// <summary>
        /// Not generated by the database, so each inserted row must be given its Id explicitly.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Required, StringLength(100)]
        public string Name { get; set; }

        #region Virtuals
        public virtual ICollection<ItemRequest> ItemRequests { get; set; }
        #endregion
    }
}
