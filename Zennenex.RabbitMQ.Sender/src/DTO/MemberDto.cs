/*
 * Carries a member's id, name and two phone numbers as plain strings.
 */
namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class MemberDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Tell { get; set; }
        public string Mobile { get; set; }
    }
}
