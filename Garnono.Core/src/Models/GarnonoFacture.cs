/*
 * Invoice data for one branch: payoff and debit flags, service and delivery price, discount, tax
 * and amount, the totals, rounding, a description and the article lines.
 */
using System;
using System.Collections.Generic;

namespace Garnono.Core.Models
{
    public class GarnonoFacture
    {
        public int BranchId;
        public bool IsPayoff;
        public bool IsDebit;
        /// <summary>
        /// Set to the local current date, with the time part zero, when the object is created.
        /// </summary>
        public DateTime Date = DateTime.Now.Date;
        public float ServicePrice;
        public float ServiceDiscountPrice;
        public float ServiceTaxPrice;
        public int ServiceAmount;
        public float DeliveryPrice;
        public float DeliveryDiscountPrice;
        public float DeliveryTaxPrice;
        public int DeliveryAmount;
        public float TotalPrice;
        public float RoundingPrice;
        public float Discount;
        public float Tax;
        public string Description;
        public List<GarnonoFactureArticle> Items = new List<GarnonoFactureArticle>();
    }
}
