/*
 * Base for named entities: an integer Id and a Name, and ToString returns that Name, which may be
 * null.
 */
namespace Garnono.Core.Models
{
    public class EntityBase
    {
        #region Id
        public int Id { get; set; }
        #endregion


        #region Name
        public string Name { get; set; }
        #endregion


        public override string ToString()
        {
            return Name;
        }
    }
}
