/*
 * Query for payment orders created within a date range, plus its response, which lists each
 * order's payment id, custom order id and status.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    using System;
    using System.Collections.Generic;

    public class ParsianPayGetBillStatus
    {
        public DateTime CreateDateFrom { get; set;}

        public DateTime CreateDateTo { get; set; }
    }

    public class ParsianPayGetBillStatusResponse
    {
        public short Status { get; set; }

        public string Message { get; set; }

        public List<ParsianPayGetBillStatusData> Data { get; set; }
    }

    public class ParsianPayGetBillStatusData
    {
        public string PaymentID { get; set; }

        /// <summary>
        /// A long, matching CustomOrderId in the create request, so statuses can be joined back to
        /// orders.
        /// </summary>
        public long CustomOrderId { get; set; }
        
        public byte OrderStatusId { get; set; } // 1:success ,2:notPayment
    }
}
