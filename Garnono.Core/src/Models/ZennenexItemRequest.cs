/*
 * Adds an integer PrimaryQuantity to ZennenexItem, and the type stays Substance.
 */
namespace Garnono.Core.Models
{
    public class ZennenexItemRequest : ZennenexItem
    {
        public int PrimaryQuantity { get; set; }
    }
}
