/*
 * Named source kind for factures; Facture points to it through SourceTypeId, and the collection
 * starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class FactureSourceType
    {
        public FactureSourceType()
        {
            Factures = new HashSet<Facture>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<Facture> Factures { get; set; }
    }
}
