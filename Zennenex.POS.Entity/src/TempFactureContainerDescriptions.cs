/*
 * Attaches one DESCRIPTION to a TempFactureContainers line with an int Price, so a line can carry
 * several priced descriptions.
 */
namespace Zennenex.POS.Entity
{
    public partial class TempFactureContainerDescriptions
    {
        public int Id { get; set; }
        public int TempFactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int Price { get; set; }

        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual TempFactureContainers TempFactureContainers { get; set; }
    }
}
