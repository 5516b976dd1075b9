/*
 * Pairs an output id with its integer state, both defaulting to zero.
 */
namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class FactureOutputDto
    {
        public int Id { get; set; }
        public int FactureOutputState { get; set; }
    }
}
