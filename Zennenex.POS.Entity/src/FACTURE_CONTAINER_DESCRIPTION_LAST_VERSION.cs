/*
 * Saved copy of a description link that belongs to a versioned invoice line. Unlike
 * FACTURE_CONTAINER_DESCRIPTION, both ids here are nullable, so a row may lack either link.
 */
using System;

namespace Zennenex.POS.Entity
{
    public class FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION
    {
        public int Id { get; set; }
        public Nullable<int> FACTURE_CONTAINER_LAST_VERSION_ID { get; set; }
        public Nullable<int> DESCRIPTION_ID { get; set; }
        public Nullable<int> DESCRIPTION_PRICE_IN { get; set; }
    
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual FACTURE_CONTAINER_LAST_VERSION FACTURE_CONTAINER_LAST_VERSION { get; set; }
    }
}
