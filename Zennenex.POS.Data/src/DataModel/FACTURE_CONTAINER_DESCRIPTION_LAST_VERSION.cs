/*
 * Snapshot counterpart of a line description, attached to a FACTURE_CONTAINER_LAST_VERSION. Unlike
 * the live row, both of its ids are nullable, so a row can exist with either link unset.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public partial class FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION
    {
        public int Id { get; set; }
        public Nullable<int> FACTURE_CONTAINER_LAST_VERSION_ID { get; set; }
        public Nullable<int> DESCRIPTION_ID { get; set; }
        public Nullable<int> DESCRIPTION_PRICE_IN { get; set; }
    
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual FACTURE_CONTAINER_LAST_VERSION FACTURE_CONTAINER_LAST_VERSION { get; set; }
    }
}
