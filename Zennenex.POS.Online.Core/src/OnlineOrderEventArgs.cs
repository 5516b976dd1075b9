/*
 * Event data carrying an online order id and, optionally, a facture id; both properties remain
 * settable afterwards.
 */
using System;

namespace Zennenex.POS.Online.Core
{
    public class OnlineOrderEventArgs : EventArgs
    {
        /// <summary>
        /// With this constructor FactureId keeps its default of 0, the same value as an explicit
        /// zero.
        /// </summary>
        public OnlineOrderEventArgs(int onlineOrderId)
        {
            this.OnlineOrderId = onlineOrderId;
        }

        public OnlineOrderEventArgs(int onlineOrderId, int factureId)
        {
            this.OnlineOrderId = onlineOrderId;
            this.FactureId = factureId;
        }

        public int OnlineOrderId { get; set; }
        public int FactureId { get; set; }
    }
}
