/*
 * Represents one line of a temporary facture: a ware, its menu, a quantity and a unit price, plus
 * the descriptions attached to it. TempFactureId and WareId act as foreign keys for the
 * TempFacture and Ware navigations by EF's naming convention.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.TempFactures.Model
{
    public class TempFactureContainer
    {
        public TempFactureContainer()
        {
            this.TempFactureContainerDescriptions = new HashSet<TempFactureContainerDescription>();
        }

        public int Id { get; set; }

        public int TempFactureId { get; set; }
        public int WareId { get; set; }
        public int MenuId { get; set; }
        /// <summary>
        /// Quantity is fractional while UnitPrice is a whole int.
        /// </summary>
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }

        [StringLength(500)]
        public string Descriptions { get; set; }

        public virtual ICollection<TempFactureContainerDescription> TempFactureContainerDescriptions { get; set; }
        public virtual TempFacture TempFacture { get; set; }
        public virtual Ware Ware { get; set; }
    }
}
