/*
 * Sales center entity with just the Id and Name it inherits.
 */
namespace Garnono.Core.Models
{
    public class SalesCenter : EntityBase
    {
    }
}
