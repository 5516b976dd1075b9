/*
 * Named database record with only EntityBase's Id and Name.
 */
namespace Garnono.Common.Models
{
    public class Database : EntityBase { }

}
