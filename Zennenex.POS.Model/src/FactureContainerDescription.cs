/*
 * Link record attaching one Description to one FactureContainer, both required, with an optional
 * UnitPrice stored separately from Description.Price.
 */
namespace Zennenex.POS.Model
{
    public class FactureContainerDescription
    {
        public int Id { get; set; }
        public int FactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int? UnitPrice { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        public virtual Description Description { get; set; }
        public virtual FactureContainer FactureContainer { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
