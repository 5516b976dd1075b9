/*
 * Links one facture container to a description id, with an optional unit price and branch ids that
 * stay null when unset.
 */
namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class FactureContainerDescriptionDto
    {
        public int Id { get; set; }
        public int FactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int? UnitPrice { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
    }
}
