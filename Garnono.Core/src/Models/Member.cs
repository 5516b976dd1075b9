/*
 * Standalone member with an Id and a Name, not derived from EntityBase.
 */
namespace Garnono.Core.Models
{
    public class Member
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
