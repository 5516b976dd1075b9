/*
 * Simple record holding an integer Id and a Name.
 */
namespace Garnono.Core.Models
{
    public class Year
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
