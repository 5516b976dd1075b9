/*
 * Data holder with two integer ids and two strings, all settable and unchecked.
 */
namespace LORVIRO.Classes
{
    public class ItemForBranchItemGroupSearch
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ItemCategoryId { get; set; }
        public string ItemCategoryName { get; set; }
    }
}
