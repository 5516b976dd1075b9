/*
 * A plain record pairing two integer ids with a printer name. It has virtual references to the
 * matching FACTURE_OUTPUT_KIND and GIVE_FOOD_PLACE objects, and with no constructor those
 * references start null.
 */
namespace Zennenex.POS.Entity
{
    public partial class GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND
    {
        public int GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND_ID { get; set; }
        public int GIVE_FOOD_PLACE_ID { get; set; }
        public int FACTURE_OUTPUT_KIND_ID { get; set; }
        public string PRINTER_NAME_VC { get; set; }
    
        public virtual FACTURE_OUTPUT_KIND FACTURE_OUTPUT_KIND { get; set; }
        public virtual GIVE_FOOD_PLACE GIVE_FOOD_PLACE { get; set; }
    }
}
