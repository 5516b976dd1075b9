/*
 * Sales floating account entity with only the inherited Id and Name.
 */
namespace Garnono.Core.Models
{
    public class SalesFloatingAccount : EntityBase
    {
    }
}
