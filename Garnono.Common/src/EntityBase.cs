/*
 * Base model with an integer Id and a Name; ToString returns the Name alone, or null if it is
 * unset.
 */
namespace Garnono.Common
{
    public class EntityBase
    {
        public int Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
