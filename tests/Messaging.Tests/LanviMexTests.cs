using System;
using System.Collections.Concurrent;
using System.Text;
using RabbitMQ.Client;
using Xunit;

namespace Messaging.Tests
{
    public class LanviMexTests
    {
        [Fact]
        public void QueueOpenGetsEachMessageOfItsRoutingKeyOnTheCallback()
        {
            var received = new BlockingCollection<string>();
            // The callback adds each body to the blocking collection the test waits on.
            var lanviMex = new LanviMex.LanviMex("localhost", "/", "rabbitmq", "<password>", "direct.exchange.lanvimex", "table5", received.Add);
            lanviMex.QueueOpen();

            var factory = new ConnectionFactory { HostName = "localhost", UserName = "rabbitmq", Password = "<password>" };
            using (var connection = factory.CreateConnection())
            using (var channel = connection.CreateModel())
            {
                // Published first on another routing key, so a first message taken here would show
                // the binding is wrong.
                channel.BasicPublish("direct.exchange.lanvimex", "table6", null, Encoding.UTF8.GetBytes("other"));
                // A non-ASCII body checks the text arrives unchanged through UTF-8.
                channel.BasicPublish("direct.exchange.lanvimex", "table5", null, Encoding.UTF8.GetBytes("سلام"));
            }

            // Waits up to 10000 ms for the message.
            Assert.True(received.TryTake(out var message, 10000));
            Assert.Equal("سلام", message);
            lanviMex.QueueClose();
        }

        [Fact]
        public void QueueOpenWithAWrongPasswordThrows()
        {
            var lanviMex = new LanviMex.LanviMex("localhost", "/", "rabbitmq", "not-the-password", "direct.exchange.lanvimex", "table5", m => { });
            Assert.ThrowsAny<Exception>(() => lanviMex.QueueOpen());
        }
    }
}
