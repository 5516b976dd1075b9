/*
 * Event data that carries the integer id of one facture, set through the constructor.
 */
using System;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms
{
    public class PendingRequestEventArgs : EventArgs
    {
        public int FactureId { get; set; }

        public PendingRequestEventArgs(int factureId)
        {
            FactureId = factureId;
        }
    }
}
