/*
 * Carries a text message addressed to a table by its integer id.
 */
namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class MessageDto
    {
        public int TableId { get; set; }
        public string Message { get; set; }
      
    }
}
