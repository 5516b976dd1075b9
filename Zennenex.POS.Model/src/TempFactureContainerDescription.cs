/*
 * Links one temporary facture line to a description and records the price charged for that
 * description on the line.
 */
namespace Zennenex.POS.Model
{
    public partial class TempFactureContainerDescription
    {
        public int Id { get; set; }
        public int TempFactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int Price { get; set; }

        public virtual TempFactureContainer TempFactureContainer { get; set; }
        public virtual Description Description { get; set; }
    }
}
