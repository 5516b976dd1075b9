/*
 * Holds one ware line of a TempFactures record: ware and menu ids, a double quantity, an int unit
 * price, free-text Descriptions, and TempFactureContainerDescriptions rows that the constructor
 * starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class TempFactureContainers
    {
        public TempFactureContainers()
        {
            this.TempFactureContainerDescriptions = new HashSet<TempFactureContainerDescriptions>();
        }

        public int Id { get; set; }
        public int TempFactureId { get; set; }
        public int WareId { get; set; }
        public int MenuId { get; set; }
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        /// <summary>
        /// This text and the TempFactureContainerDescriptions collection are separate, and nothing
        /// here keeps them in step.
        /// </summary>
        public string Descriptions { get; set; }

        public virtual ICollection<TempFactureContainerDescriptions> TempFactureContainerDescriptions { get; set; }
        public virtual TempFactures TempFactures { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
