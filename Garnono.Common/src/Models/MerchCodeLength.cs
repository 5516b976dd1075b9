/*
 * Level simply returns Id; ToString gives "lvl2..len3" for Id 2 and Length 3.
 */
namespace Garnono.Common.Models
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
