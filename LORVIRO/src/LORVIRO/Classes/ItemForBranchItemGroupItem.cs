/*
 * Flat record of four integer ids and two strings, settable, with no logic or validation.
 */
namespace LORVIRO.Classes
{
    public class ItemForBranchItemGroupItem
    {
        public int Id { get; set; }
        public int BranchItemGroupId { get; set; }
        public int ItemCategoryId { get; set; }
        public int ItemId { get; set; }
        public string ItemTitle { get; set; }
        public string ItemCategoryName { get; set; }

    }
}
