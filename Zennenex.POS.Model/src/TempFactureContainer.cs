/*
 * One ware line of a temporary facture: ware, menu, quantity, unit price and free text, with its
 * linked description entries.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class TempFactureContainer
    {
        public TempFactureContainer()
        {
            // The description set starts empty, so entries can be added right after construction.
            this.TempFactureContainerDescriptions = new HashSet<TempFactureContainerDescription>();
        }

        public int Id { get; set; }
        public int TempFactureId { get; set; }
        public int WareId { get; set; }
        public int MenuId { get; set; }
        /// <summary>
        /// Quantity is a double while UnitPrice is an int, so a line can hold 1.5 units at a whole
        /// price.
        /// </summary>
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        public string Descriptions { get; set; }

        public virtual ICollection<TempFactureContainerDescription> TempFactureContainerDescriptions { get; set; }
        public virtual TempFacture TempFacture { get; set; }
        public virtual Ware Ware { get; set; }
    }
}
