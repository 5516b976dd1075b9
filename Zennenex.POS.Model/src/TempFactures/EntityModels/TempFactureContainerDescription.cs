/*
 * Links one description, with its own price, to a temporary facture line. TempFactureContainerId
 * and DescriptionId pair with their navigations by EF's naming convention.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.TempFactures.Model
{
    public class TempFactureContainerDescription
    {
        public int Id { get; set; }
        public int TempFactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int Price { get; set; }
        public virtual Description Description { get; set; }
        public virtual TempFactureContainer TempFactureContainer { get; set; }
    }
}
