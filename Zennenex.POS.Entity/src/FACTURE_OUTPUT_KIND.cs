/*
 * Groups FACTURE_OUTPUT entries under a named kind with a nullable FACTURE_OUTPUT_KIND_TYPE_ID,
 * branch ids and an IsDefinedOnServer flag. Each FACTURE_OUTPUT refers here through its
 * FACTURE_OUTPUT_KIND_ID. The constructor starts the FACTURE_OUTPUT and
 * GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND sets empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FACTURE_OUTPUT_KIND
    {
        public FACTURE_OUTPUT_KIND()
        {
            this.FACTURE_OUTPUT = new HashSet<FACTURE_OUTPUT>();
            this.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND = new HashSet<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND>();
        }
    
        public int FACTURE_OUTPUT_KIND_ID { get; set; }
        public string FACTURE_OUTPUT_KIND_NAME_VC { get; set; }
        public Nullable<int> FACTURE_OUTPUT_KIND_TYPE_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE_OUTPUT> FACTURE_OUTPUT { get; set; }
        public virtual ICollection<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND> GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND { get; set; }
    }
}
