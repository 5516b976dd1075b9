/*
 * Holds a unit name with branch, server-definition, GarnonoId and external accounting ids, plus
 * four collections that the constructor starts empty: two of ITEM and two of UNIT_RELATION.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class UNITS
    {
        public UNITS()
        {
            this.ITEM = new HashSet<ITEM>();
            // ITEM and ITEM1 are separate sets of the same type, as are UNIT_RELATION and
            // UNIT_RELATION1, so an entity added to one is not added to the other.
            this.ITEM1 = new HashSet<ITEM>();
            this.UNIT_RELATION = new HashSet<UNIT_RELATION>();
            this.UNIT_RELATION1 = new HashSet<UNIT_RELATION>();
        }

        public int UNIT_ID { get; set; }
        public string UNIT_NAME_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public Nullable<int> GarnonoId { get; set; }
        public string ExternalAccountingId { get; set; }

        public virtual Branches Branches { get; set; }
        public virtual ICollection<ITEM> ITEM { get; set; }
        public virtual ICollection<ITEM> ITEM1 { get; set; }
        public virtual ICollection<UNIT_RELATION> UNIT_RELATION { get; set; }
        public virtual ICollection<UNIT_RELATION> UNIT_RELATION1 { get; set; }
    }
}
