/*
 * Holds a pending facture's discount, tax, service tax, total, notes and ware lines, with the line
 * list started empty. Equality compares Id, and only for objects of the same runtime type.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model.sMenu
{
    public class PendingFacture
    {
        public PendingFacture()
        {
            FactureContainers = new List<PendingFactureContainer>();
        }

        public int Id { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }

        public int Discount
        {
            get
            {
                // A nonzero percent wins; otherwise the fixed price is returned, so percent 0 with
                // price 3000 gives 3000.
                if (DiscountPercent != 0)
                    return DiscountPercent;

                return DiscountPrice;
            }
        }

        public int TaxPercent { get; set; }
        public int ServiceTaxPercent { get; set; }
        public int TotalPrice { get; set; }
        public List<PendingFactureContainer> FactureContainers { get; set; }
        public string Descriptions { get; set; }

        public override bool Equals(object obj)
        {
            if(obj == null || obj.GetType() != GetType())
                return false;

            // Two factures with the same Id are equal even when their lines or prices differ.
            return ((PendingFacture)obj).Id == Id;
        }
    }
}
