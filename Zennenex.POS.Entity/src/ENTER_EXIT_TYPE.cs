/*
 * Lookup that holds ENTER_EXIT_NAME_VC for each ENTER_EXIT_TYPE_ID, together with the
 * FACTURE_OUTPUT_ENTER_EXIT rows that refer to it; the constructor starts that collection empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class ENTER_EXIT_TYPE
    {
        public ENTER_EXIT_TYPE()
        {
            this.FACTURE_OUTPUT_ENTER_EXIT = new HashSet<FACTURE_OUTPUT_ENTER_EXIT>();
        }
    
        public int ENTER_EXIT_TYPE_ID { get; set; }
        public string ENTER_EXIT_NAME_VC { get; set; }
    
        public virtual ICollection<FACTURE_OUTPUT_ENTER_EXIT> FACTURE_OUTPUT_ENTER_EXIT { get; set; }
    }
}
