/*
 * Describes a sale with its customer, totals, discounts and items, as exchanged with the
 * connector.
 */
using System;
using System.Collections.Generic;

namespace Syrolin.Connector.CashDesk.Models
{
    [Serializable]
    public class Invoice : ICloneable
    {
        public string ID { get; set; }
        public User User { get; set; }
        public double Amount { get; set; }
        public double PayableAmount { get; set; }
        public double CashDeskDiscount { get; set; }
        public double SyrolinDiscount { get; set; }
        public List<InvoiceItem> Items { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Updated { get; set; }

        /// <summary>
        /// Shallow copy: strings and numbers are independent, but User and Items still point at the
        /// same objects.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
