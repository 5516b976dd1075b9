/*
 * Reports a ware's status flag and its available quantity, which is null when not supplied.
 */
namespace Zennenex.RabbitMQ.Sender.DTO
{
    public  class WareDto
    {
        public int WareId { get; set; }
        public bool WareStatus { get; set; }
        public int? AvailableQuantity { get; set; }
    }
}
