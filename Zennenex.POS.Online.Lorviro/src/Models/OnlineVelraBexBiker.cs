/*
 * Courier row joining a biker's id, name and status text to an order code and an optional order
 * id.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineVelraBexBiker
    {
        public int BikerId { get; set; }
        public string BikerName { get; set; }
        public string BikerStatus { get; set; }
        public string OrderCode { get; set; }
        public Nullable<int> OrderId { get; set; }
    }
}
