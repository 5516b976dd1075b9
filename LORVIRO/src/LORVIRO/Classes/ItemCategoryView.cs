/*
 * Plain data holder pairing an integer id with a name.
 */
namespace LORVIRO.Classes
{
    public class ItemCategoryView
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
