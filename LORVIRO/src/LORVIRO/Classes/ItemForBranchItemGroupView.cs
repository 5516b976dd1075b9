/*
 * Holds an id, name, category id and a selection flag defaulting to false.
 */
namespace LORVIRO.Classes
{
    public class ItemForBranchItemGroupView
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ItemCategoryId { get; set; }
        public bool IsSelected { get; set; }
    }
}
