/*
 * Five button categories; with no explicit values, Category is zero and Custom is four.
 */
namespace Zennenex.Infrastructure.Model
{
    public enum LorviroButtonCategory
    {
        Category,
        Ware,
        Functional,
        FunctionalSmall,
        Custom
    }
}
