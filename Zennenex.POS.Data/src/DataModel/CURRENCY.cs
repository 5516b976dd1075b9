/*
 * Holds a currency title with a rate and the rate's date, and the rate is a nullable whole number,
 * so fractional rates cannot be stored.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class CURRENCY
    {
        public int CURRENCY_ID { get; set; }
        public Nullable<int> CURRENCY_RATE { get; set; }
        public string CURRENCY_TITLE { get; set; }
        public Nullable<System.DateTime> CURRENCY_DATE { get; set; }
    }
}
