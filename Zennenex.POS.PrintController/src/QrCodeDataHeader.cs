/*
 * Inner payment request fields that GetJsonBody fills and JSON-encodes into the header's raw data;
 * every value, including the amount, is a string.
 */
using System;

namespace Zennenex.POS.PrintController
{
    public class QrCodeDataHeader
    {
        public string MerchantID { get; set; }
        public string Amount { get; set; }
        public string ReferenceID { get; set; }
        public string NotifyID { get; set; }
        public string Type { get; set; }

        public string Currency { get; set; }

        public string TouchPoint { get; set; }

        public string NotifyType { get; set; }

        public string ShoppingID { get; set; }
    }
}
