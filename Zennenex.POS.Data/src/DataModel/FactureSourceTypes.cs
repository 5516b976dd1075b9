/*
 * A lookup of named source types keyed by an int Id. Invoices and temporary orders refer to it
 * through collections that the constructor starts empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System.Collections.Generic;
    
    public partial class FactureSourceTypes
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
