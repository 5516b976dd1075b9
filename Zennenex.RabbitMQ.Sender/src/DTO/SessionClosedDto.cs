/*
 * Holds a session token, numeric session id and closed flag as settable properties.
 */
using System;

namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class SessionClosedDto
    {
        public Guid Token { get; set; }
        public int SessionId { get; set; }
        public bool Closed { get; set; }
    }
}
