/*
 * Lookup row of an Id and a Name, referenced by FACTURE and TempOrder. The constructor starts both
 * of their sets empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FactureSourceTypes
    {
        public FactureSourceTypes()
        {
            this.FACTURE = new HashSet<FACTURE>();
            this.TempOrder = new HashSet<TempOrder>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
    }
}
