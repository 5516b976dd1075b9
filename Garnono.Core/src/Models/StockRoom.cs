/*
 * Stock room entity with no members beyond those from EntityBase.
 */
namespace Garnono.Core.Models
{
    public class StockRoom : EntityBase
    {
    }
}
