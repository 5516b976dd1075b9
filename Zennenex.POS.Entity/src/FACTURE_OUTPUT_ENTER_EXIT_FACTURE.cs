/*
 * Join row linking one FACTURE_OUTPUT_ENTER_EXIT event to one FACTURE. Both ids are required ints,
 * and each side holds a collection of these rows.
 */
namespace Zennenex.POS.Entity
{
    public class FACTURE_OUTPUT_ENTER_EXIT_FACTURE
    {
        public int FACTURE_OUTPUT_ENTER_EXIT_FACTURE_ID { get; set; }
        public int FACTURE_OUTPUT_ENTER_EXIT_ID { get; set; }
        public int FACTURE_ID { get; set; }
    
        public virtual FACTURE FACTURE { get; set; }
        public virtual FACTURE_OUTPUT_ENTER_EXIT FACTURE_OUTPUT_ENTER_EXIT { get; set; }
    }
}
