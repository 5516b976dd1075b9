/*
 * Response shapes for bill creation: a success flag and a result with two lists that separate
 * receivers whose bills were created from those that were not. CreateBillRespose is a flattened
 * outcome with a success flag, error text and one bill id.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    using System.Collections.Generic;
    public class BistPayCreateBillResponse
    {
        public BistPayCreateBillResultResponse result { get; set; }

        public bool success { get; set; }
    }

    public class BistPayCreateBillResultResponse
    {
        public List<BistPayNotCreatedList> unCreatedBillList { get; set; }

        public List<BistPayCreatedList> createdBillList { get; set; }
    }

    public class BistPayNotCreatedList
    {
        public string mobile { get; set; }

        public string contactName { get; set; }

        public int amount { get; set; }

        /// <summary>
        /// isBlocked, isMerchant and callBackUrlInvalid are the flags reported with each uncreated
        /// entry, next to its mobile number and amount.
        /// </summary>
        public bool isBlocked { get; set; }

        public bool isMerchant { get; set; }

        public bool callBackUrlInvalid { get; set; }
    }

    public class BistPayCreatedList
    {
        public string mobile { get; set; }

        /// <summary>
        /// Id of the bill created for this receiver, paired with the receiver's mobile number.
        /// </summary>
        public string billReceiverId { get; set; }
    }


    public class CreateBillRespose
    {
        public bool IsSuccessful { get; set; }

        public string ErrorMessage { get; set; }

        public string BillId { get; set; }
    }
}
