/*
 * Request shape for creating a bill: title, description, SMS flag, bill type and order id. It
 * holds one receiver entry per payer, each carrying a mobile number, contact name, amount and
 * callback URL.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    using System.Collections.Generic;

    public class BistPayCreateBill
    {
      
        public string title { get; set; }

        public string description { get; set; }

        public bool sendMessage { get; set; }

        public short billType { get; set; }

        public string orderId { get; set; }

        /// <summary>
        /// One entry per receiver, and each entry has its own amount.
        /// </summary>
        public List<BistPayCreateBillReceivers> receivers { get; set;}
    }

    public class BistPayCreateBillReceivers

    {

        public string mobile { get; set; }

        public string contactName { get; set; }

        public int amount { get; set; }

        public string description { get; set; }

        public string smsReceiver { get; set; }

        public string callBackUrl { get; set; }
    }
}
