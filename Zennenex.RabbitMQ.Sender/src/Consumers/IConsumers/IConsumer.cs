/*
 * Describes a consumer by a settable dictionary from routing-key strings to enum values.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.RabbitMQ.Sender.Consumers.IConsumers
{
    public interface IConsumer
    {

        Dictionary<string, Enum> DictionaryBindQueueByRoutingKey { get; set; }
    }
}
