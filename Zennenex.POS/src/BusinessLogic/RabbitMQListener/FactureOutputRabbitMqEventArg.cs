/*
 * Event data wrapping one facture output DTO.
 */
using System;
using Zennenex.RabbitMQ.Sender.DTO;

namespace Zennenex.POS.BusinessLogic.RabbitMQListener
{
    public class FactureOutputRabbitMqEventArg:EventArgs
    {
        public FactureOutputDto FactureOutputDto { get; set; }
    }
}
