using System;

namespace Syrolin.Connector.CashDesk.Models
{
    /// <summary>
    /// One line of an invoice; the connector carries the list without reading its lines.
    /// </summary>
    [Serializable]
    public class InvoiceItem
    {
    }
}
