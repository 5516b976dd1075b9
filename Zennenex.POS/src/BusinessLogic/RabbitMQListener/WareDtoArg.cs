/*
 * Event data wrapping one ware DTO.
 */
using System;
using Zennenex.RabbitMQ.Sender.DTO;

namespace Zennenex.POS.BusinessLogic.RabbitMQListener
{
    public class WareDtoArg : EventArgs
    {
        public WareDto WareDto { get; set; }

    }
}
