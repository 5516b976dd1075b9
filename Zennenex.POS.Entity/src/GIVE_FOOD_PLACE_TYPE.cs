/*
 * Holds an id and a name, plus a virtual collection of GIVE_FOOD_PLACE objects that the
 * constructor sets to an empty HashSet, so it is not null on a new instance.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class GIVE_FOOD_PLACE_TYPE
    {
        public GIVE_FOOD_PLACE_TYPE()
        {
            this.GIVE_FOOD_PLACE = new HashSet<GIVE_FOOD_PLACE>();
        }

        public int GIVE_FOOD_PLACE_TYPE_ID { get; set; }
        public string GIVE_FOOD_PLACE_TYPE_NAME_VC { get; set; }
    
        public virtual ICollection<GIVE_FOOD_PLACE> GIVE_FOOD_PLACE { get; set; }
    }
}
