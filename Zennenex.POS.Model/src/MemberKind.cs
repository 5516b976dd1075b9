/*
 * Named member kind, optionally tied to a branch; Member refers to it through MemberKindId, and
 * the constructor starts the member collection empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class MemberKind
    {
        public MemberKind()
        {
            Members = new HashSet<Member>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<Member> Members { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
