/*
 * Customer entity that adds a full account id string and faccId.
 */
namespace Garnono.Core.Models
{
    public class Customer : EntityBase
    {
        public string accFullId;
        public int faccId;
    }
}
