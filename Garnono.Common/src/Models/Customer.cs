/*
 * Customer record that adds an accFullId string and a faccId integer to EntityBase.
 */
namespace Garnono.Common.Models
{
    public class Customer : EntityBase
    {
        public string accFullId;
        public int faccId;
    }
}
