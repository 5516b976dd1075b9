/*
 * Code length for one level, where Level is just the Id; with Id 2 and Length 4, ToString gives
 * lvl2..len4.
 */
namespace Garnono.Core.Models
{
    public class MerchCodeLength : EntityBase
    {
        public int Level { get { return Id; } }
        public int Length { get; set; }

        public override string ToString()
        {
            return string.Format("lvl{0}..len{1}", Level, Length);
        }
    }
}
