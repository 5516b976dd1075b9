/*
 * Request and response shapes for creating a payment order. The request carries an order id,
 * title, amount, the orderer's contact details, notification flags, and expiry and invoice dates.
 * The response returns a status, a message and data with a payment URL and a payment id.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    using System;
    public class ParsianPayCreateBill
    {
        public long CustomOrderId { get; set; }

        public string OrderTitle { get; set; }

        public string OrderDescription { get; set; }

        public string ProductId { get; set; }

        public string AppId { get; set; }

        public string TrackingNo { get; set; }

        public long OrderAmount { get; set; }

        public long OrdererMobile { get; set; }

        public string OrdererEmail { get; set; }

        public bool SmsNotificationEnabled { get; set; }

        public bool PushNotificationEnabled { get; set; }

        public DateTime ExpireDate { get; set; }

        public DateTime FactorDate { get; set; }
    }

    public class ParsianPayCreateBillResponse
    {
        public short Status { get; set; }

        public string Message { get; set; }

        public ParsianPayCreateBillResponseData Data { get; set; }
    }

    public class ParsianPayCreateBillResponseData
    {
        public string Url { get; set; }

        public string PaymentID { get; set; }

        /// <summary>
        /// Same names and types as CustomOrderId and OrderAmount in the request, so a response can
        /// be matched back to its order.
        /// </summary>
        public long CustomOrderId { get; set; }

        public long OrderAmount { get; set; }
    }
}
