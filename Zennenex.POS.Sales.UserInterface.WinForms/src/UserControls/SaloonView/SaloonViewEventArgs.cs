/*
 * Carries event data for one table and a list of facture ids, both set by the constructor and
 * writable afterwards.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView
{
    public class SaloonViewEventArgs : EventArgs
    {
        public List<int> FactureId { get; set; }

        public int TableId { get; set; }

        public SaloonViewEventArgs(int tableId, List<int> factureId)
        {
            TableId = tableId;
            FactureId = factureId;
        }
    }
}
