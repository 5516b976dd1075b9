/*
 * Implements IConsumer with a plain auto-property, so the dictionary stays null until a caller
 * assigns one.
 */
using Zennenex.RabbitMQ.Sender.Consumers.IConsumers;
using System;
using System.Collections.Generic;

namespace Zennenex.RabbitMQ.Sender.Consumers.PPC
{
    public class PPCConsumer : IConsumer
    {
        public Dictionary<string,Enum> DictionaryBindQueueByRoutingKey { get ; set ; }
    }
}
