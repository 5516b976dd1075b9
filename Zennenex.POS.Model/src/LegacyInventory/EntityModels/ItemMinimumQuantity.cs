/*
 * Holds for each item its name, category name, minimum and available amounts as doubles, and a
 * secondary unit name; it declares no key attribute.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class ItemMinimumQuantity
    {
        public int ITEM_ID { get; set; }
        public string ITEM_NAME_VC { get; set; }
        public string ITEM_CATEGORY_NAME_VC { get; set; }
        public double MINIMUM { get; set; }
        public double AVAILABLE { get; set; }
        public string SECCONDARY_UNIT_NAME_VC { get; set; }

    }
}
