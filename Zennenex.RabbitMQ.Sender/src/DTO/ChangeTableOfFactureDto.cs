/*
 * Carries a facture's previous and new output id and state as four integers, each defaulting to
 * zero.
 */
namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class ChangeTableOfFactureDto
    {
        public int LastFactureOutputId { get; set; }
        public int LastFactureOutputState { get; set; }
        public int FactureOutputId { get; set; }
        public int FactureOutputState { get; set; }


    }
}
