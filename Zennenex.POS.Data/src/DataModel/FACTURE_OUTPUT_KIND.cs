/*
 * A category of FACTURE_OUTPUT rows, with a name, a type id, a branch and a server-defined flag.
 * The constructor starts both its outputs and its GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND links empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE_OUTPUT_KIND
    {
        public FACTURE_OUTPUT_KIND()
        {
            this.FACTURE_OUTPUT = new HashSet<FACTURE_OUTPUT>();
            this.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND = new HashSet<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND>();
        }
    
        public int FACTURE_OUTPUT_KIND_ID { get; set; }
        public string FACTURE_OUTPUT_KIND_NAME_VC { get; set; }
        /// <summary>
        /// A bare nullable number with no navigation property, so nothing here loads or checks what
        /// it refers to.
        /// </summary>
        public Nullable<int> FACTURE_OUTPUT_KIND_TYPE_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE_OUTPUT> FACTURE_OUTPUT { get; set; }
        public virtual ICollection<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND> GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND { get; set; }
    }
}
