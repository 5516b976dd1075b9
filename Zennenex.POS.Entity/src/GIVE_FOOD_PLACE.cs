/*
 * Holds one record as settable properties, plus virtual links to a Branches object, a
 * GIVE_FOOD_PLACE_TYPE object and two collections of related objects. The constructor starts both
 * collections empty, so a new instance can take members at once.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class GIVE_FOOD_PLACE
    {
        public GIVE_FOOD_PLACE()
        {
            // Starting as empty HashSet instances lets callers add without a null check, but the
            // public setters can still replace them later, including with null.
            this.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND = new HashSet<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND>();
            this.WARE = new HashSet<WARE>();
        }

        public int GIVE_FOOD_PLACE_ID { get; set; }
        public string GIVE_FOOD_PLACE_NAME_VC { get; set; }
        public string GIVE_FOOD_PLACE_PRINTER_NAME_VC { get; set; }
        public bool IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL { get; set; }
        /// <summary>
        /// Nothing here keeps this id and the GIVE_FOOD_PLACE_TYPE reference in step, so setting
        /// one leaves the other as it was.
        /// </summary>
        public Nullable<int> GIVE_FOOD_PLACE_TYPE_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public string GIVE_FOOD_PLACE_DESCRIPTION_VC { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND> GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND { get; set; }
        public virtual GIVE_FOOD_PLACE_TYPE GIVE_FOOD_PLACE_TYPE { get; set; }
        public virtual ICollection<WARE> WARE { get; set; }
    }
}
