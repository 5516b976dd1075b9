/*
 * Names a mix with a count and two nullable ware ids. Only one WARE reference is declared, so
 * nothing in this class turns WARE_ID_CHILD into an object.
 */
namespace Zennenex.POS.Entity
{
    using System;

    public class WARE_MIXED
    {
        public int WARE_MIXED_ID { get; set; }
        public string WARE_MIXED_NAME_VC { get; set; }
        public Nullable<int> WARE_MIXED_COUNT_IN { get; set; }
        public string WARE_MIXED_DESCRIPTION_VC { get; set; }
        public Nullable<int> WARE_ID { get; set; }
        public Nullable<int> WARE_ID_CHILD { get; set; }
    
        public virtual WARE WARE { get; set; }
    }
}
