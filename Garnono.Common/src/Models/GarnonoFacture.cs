/*
 * Invoice and line data in the Garnono shape. Unlike ZennenexInvoice, Discount and Tax here are
 * stored amounts rather than values computed from percentages.
 */
using System;
using System.Collections.Generic;

namespace Garnono.Common.Models
{
    public class GarnonoFacture
    {
        /// <summary>
        /// Taken when the object is created, with the time cut off; Items starts as an empty list,
        /// not null.
        /// </summary>
        public DateTime Date = DateTime.Now.Date;
        public int BranchId;
        public List<GarnonoFactureContainer> Items = new List<GarnonoFactureContainer>();
        public bool IsPayoff;
        public bool IsDebit;
        public float ServicePrice;
        public float DeliveryPrice;
        public float TotalPrice;
        public float Discount;
        public float Tax;
        public string Description;
    }

    public class GarnonoFactureContainer
    {
        public int MerchandiseID;
        public int UnitID;
        public float Amount;
        public float UnitPrice;
        public string Description;
        public string MerchandiseCode;
        public float Discount;
        public float Tax;
    }

}
