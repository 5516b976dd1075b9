/*
 * Holds an id, a name and a description, plus a MEMBER_GROUP collection that starts as an empty
 * HashSet rather than null.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class GROUP
    {
        public GROUP()
        {
            this.MEMBER_GROUP = new HashSet<MEMBER_GROUP>();
        }

        public int GROUP_ID { get; set; }
        public string GROUP_NAME_VC { get; set; }
        public string GROUP_DESCRIPTION_VC { get; set; }
    
        public virtual ICollection<MEMBER_GROUP> MEMBER_GROUP { get; set; }
    }
}
