/*
 * A join row with two required ids that links one enter/exit event to one invoice. This lets an
 * event cover many invoices and an invoice appear in many events.
 */
namespace Zennenex.POS.Data.DataModel
{
    public partial class FACTURE_OUTPUT_ENTER_EXIT_FACTURE
    {
        public int FACTURE_OUTPUT_ENTER_EXIT_FACTURE_ID { get; set; }
        public int FACTURE_OUTPUT_ENTER_EXIT_ID { get; set; }
        public int FACTURE_ID { get; set; }
    
        public virtual FACTURE FACTURE { get; set; }
        public virtual FACTURE_OUTPUT_ENTER_EXIT FACTURE_OUTPUT_ENTER_EXIT { get; set; }
    }
}
