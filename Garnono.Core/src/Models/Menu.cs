/*
 * Menu entity with only the Id and Name from EntityBase.
 */
namespace Garnono.Core.Models
{
    public class Menu : EntityBase
    {
    }
}
