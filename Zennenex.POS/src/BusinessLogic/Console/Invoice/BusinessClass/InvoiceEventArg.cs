using System;
using Zennenex.POS.Model.Sales.EntityModels;
using TableDependency.SqlClient.Base.Enums;

namespace Zennenex.POS.BusinessLogic.Console.Invoice.BusinessClass
{
    /// <summary>
    /// Event data for a changed invoice, with the kind of change as reported by the table
    /// dependency.
    /// </summary>
    public class InvoiceEventArg : EventArgs
    {
        public Facture Invoice { get; set; }
        public ChangeType ChangeType { get; set; }
    }
}
