using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using RabbitMQ.Client;
using Xunit;
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Common.Exchange;
using Zennenex.RabbitMQ.Receiver.Consumers;
using Zennenex.RabbitMQ.Sender.DTO;
using Zennenex.RabbitMQ.Sender.Producers;
using Zennenex.Utility;

namespace Messaging.Tests
{
    public class RabbitMessagingTests : IDisposable
    {
        private readonly Zennenex.RabbitMQ.Sender.Configuration sender;
        private readonly Zennenex.RabbitMQ.Receiver.Configuration receiver7;
        private readonly Zennenex.RabbitMQ.Receiver.Configuration receiver8;
        private readonly IConnection connection;
        private IModel channel;

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets fresh connections and purged
        /// queues.
        /// </summary>
        public RabbitMessagingTests()
        {
            // Both connections take the broker host from the SQL connection string's server.
            ConnectionUtility.ConnectionString = @"Data Source=localhost\SQLEXPRESS;Initial Catalog=Lorviro;Integrated Security=false;";
            sender = new Zennenex.RabbitMQ.Sender.Configuration(new Zennenex.RabbitMQ.Sender.Connections.ZennenexConnection());
            receiver7 = new Zennenex.RabbitMQ.Receiver.Configuration(new Zennenex.RabbitMQ.Receiver.Connections.ZennenexConnection(), 7);
            receiver8 = new Zennenex.RabbitMQ.Receiver.Configuration(new Zennenex.RabbitMQ.Receiver.Connections.ZennenexConnection(), 8);
            connection = new ConnectionFactory { HostName = "localhost", UserName = "rabbitmq", Password = "<password>" }.CreateConnection();
            channel = connection.CreateModel();
            // Purges both users' queues so messages left by earlier runs cannot satisfy Get.
            foreach (var queue in receiver7.RabbitConsumer.QueueNames.Concat(receiver8.RabbitConsumer.QueueNames))
                channel.QueuePurge(queue.Name);
        }

        public void Dispose()
        {
            connection.Close();
            receiver7.Disconnect();
            receiver8.Disconnect();
            sender.Disconnect();
        }

        [Fact]
        public void QueuesAreNamedPerUserAndOnlyTheWaiterQueueHasARoutingKey()
        {
            // Each queue name is the mapped name with "_" and the user id appended, in mapping
            // order.
            Assert.Equal(MappingQueueToExchange.Get().Select(i => i.QueueName + "_7"), receiver7.RabbitConsumer.QueueNames.Select(q => q.Name));
            var waiter = MappingQueueToExchange.Get().Single(i => i.RoutingKey != null);
            Assert.Equal("MessageForWaiterId", waiter.RoutingKey);
            Assert.IsType<ExchangeDirect>(waiter.Exchange);
            Assert.All(MappingQueueToExchange.Get().Where(i => i != waiter), i => Assert.IsType<ExchangeFanout>(i.Exchange));
        }

        [Fact]
        public void FanoutPublishReachesEveryUsersQueueAndTheReceiverAcksIt()
        {
            new TablesStatusProducer(sender.rabbitProducer).Publish(new FactureOutputDto { Id = 3, FactureOutputState = 1 });

            Receive(QueueConstants.TablesStatusQueueName + "_7");
            // A fanout exchange copies the message into every bound queue, so user 8's copy is
            // still there after user 7's is handled.
            Assert.NotNull(Get(QueueConstants.TablesStatusQueueName + "_8"));
            // The receiver acknowledged the message, so closing the channel returns nothing to the
            // queue.
            Assert.Equal(0u, ReadyAfterReopen(QueueConstants.TablesStatusQueueName + "_7"));
        }

        [Fact]
        public void DirectPublishReachesOnlyTheQueueBoundWithItsRoutingKey()
        {
            // The routing key carries the "_8" suffix, so only user 8's waiter queue is bound to
            // it.
            new MessageForWaiterProducer(sender.rabbitProducer, RoutingKeyConstants.MessageForWaiterId + "_8").Publish(new MessageDto { TableId = 5, Message = "bill" });

            Receive(QueueConstants.MessageForWaiterQueueName + "_8");
            Assert.Equal(0u, ReadyAfterReopen(QueueConstants.MessageForWaiterQueueName + "_8"));
            Assert.Equal(0u, channel.MessageCount(QueueConstants.MessageForWaiterQueueName + "_7"));
        }

        [Fact]
        public void TopicExchangeIsDeclaredAsANonDurableTopic()
        {
            new ExchangeTopic("topic.exchange.test").Create(channel);
            // Redeclaring with other settings would close the channel.
            channel.ExchangeDeclare("topic.exchange.test", "topic", false, false);
            Assert.True(channel.IsOpen);
        }

        [Fact]
        public void MalformedBodyThrowsAndStaysUnacknowledged()
        {
            var queue = QueueConstants.MenuQueueName + "_7";
            // The default exchange routes by queue name, so the body goes straight to user 7's
            // menu queue.
            channel.BasicPublish("", queue, null, Encoding.UTF8.GetBytes("{\"WareId\":1}"));

            var result = Get(queue);
            Assert.Throws<FormatException>(() => new MessageReceiver(channel).HandleBasicDeliver("", result.DeliveryTag, false, result.Exchange, result.RoutingKey, result.BasicProperties, result.Body));
            // The failed handler never acknowledged, so closing the channel puts the message back:
            // one ready.
            Assert.Equal(1u, ReadyAfterReopen(queue));
        }

        [Fact]
        public void FactureDtoSurvivesTheJsonRoundTrip()
        {
            var facture = new FactureDto { Id = 9, TotalPrice = 120000, Member = new MemberDto { Id = 2, Name = "Sara" } };
            facture.FactureContainers.Add(new FactureContainerDto { WareId = 4, Quantity = 1.5 });
            facture.FactureContainers[0].FactureContainerDescriptions.Add(new FactureContainerDescriptionDto { DescriptionId = 6 });

            var back = JsonConvert.DeserializeObject<FactureDto>(JsonConvert.SerializeObject(facture));

            Assert.Equal(120000, back.TotalPrice);
            // DiscountPrice was never set and must come back null.
            Assert.Null(back.DiscountPrice);
            Assert.Equal("Sara", back.Member.Name);
            Assert.Equal(1.5, back.FactureContainers.Single().Quantity);
            Assert.Equal(6, back.FactureContainers[0].FactureContainerDescriptions.Single().DescriptionId);
        }

        private void Receive(string queue)
        {
            var result = Get(queue);
            new MessageReceiver(channel).HandleBasicDeliver("", result.DeliveryTag, false, result.Exchange, result.RoutingKey, result.BasicProperties, result.Body);
        }

        private BasicGetResult Get(string queue)
        {
            // Up to 50 tries 100 ms apart, about 5 seconds, then null. Callers then fail on the
            // null result.
            for (var i = 0; i < 50; i++)
            {
                // No auto-acknowledge: the message stays held by this channel until acknowledged
                // or the channel closes.
                var result = channel.BasicGet(queue, false);
                if (result != null)
                    return result;
                Thread.Sleep(100);
            }
            return null;
        }

        // Closing the channel puts back what it took and did not acknowledge.
        private uint ReadyAfterReopen(string queue)
        {
            channel.Close();
            channel = connection.CreateModel();
            // MessageCount counts only ready messages, not ones held unacknowledged, which is why
            // the channel is reopened first.
            return channel.MessageCount(queue);
        }
    }
}
