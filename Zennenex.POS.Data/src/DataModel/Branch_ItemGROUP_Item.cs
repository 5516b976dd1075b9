/*
 * Describes one item placed in a branch item group, with the item's id, title and category id
 * copied onto the row itself.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;

    public class Branch_ItemGROUP_Item
    {
        public int Id { get; set; }
        /// <summary>
        /// This plain nullable id sits beside the Branch_ItemGROUP reference below, and setting one
        /// does not update the other.
        /// </summary>
        public Nullable<int> BranchItemGROUPId { get; set; }
        public Nullable<int> ItemId { get; set; }
        public string ItemTitle { get; set; }
        public Nullable<int> ItemCateGOryId { get; set; }
    
        public virtual Branch_ItemGROUP Branch_ItemGROUP { get; set; }
    }
}
