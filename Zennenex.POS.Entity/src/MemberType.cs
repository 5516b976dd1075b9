/*
 * Names a member type by Id and Name and gathers its members in a set the constructor starts
 * empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public class MemberType
    {
        public MemberType()
        {
            this.MEMBER = new HashSet<MEMBER>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<MEMBER> MEMBER { get; set; }
    }
}
