/*
 * Links a primary and a secondary unit id through an int RELATION_IN, so the relation value holds
 * only whole numbers.
 */
namespace Zennenex.POS.Entity
{
    public partial class UNIT_RELATION
    {
        public int UNIT_RELATION_ID { get; set; }
        public int PRIMARY_UNIT_ID { get; set; }
        public int SECONDARY_UNIT_ID { get; set; }
        public int RELATION_IN { get; set; }

        public virtual UNITS UNITS { get; set; }
        public virtual UNITS UNITS1 { get; set; }
    }
}
