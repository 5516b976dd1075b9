/*
 * Account entity with a code and a level; ToString joins the code, the name and a Persian-labelled
 * level.
 */
namespace Garnono.Core.Models
{
    public class Account : EntityBase
    {
        public string code;
        public int level;
        public override string ToString()
        {
            return string.Format("{0} - {1} - سطح{2}", this.code, this.Name, this.level);
        }
    }
}
