/*
 * Paged query for bills between two dates passed as strings, plus its response. The response holds
 * a page count and items carrying each receiver's mobile number, amount, bill state, and reference
 * and trace numbers.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    using System.Collections.Generic;
    public class BistPayGetListBills
    {
        public bool getAllState { get; set; }

        public string startDate { get; set; }

        public string endDate { get; set; }

        /// <summary>
        /// pageNumber and pageSize select one page of results, and pagesCount in the response tells
        /// how many pages exist.
        /// </summary>
        public int pageNumber { get; set; }

        public int pageSize { get; set; }
    }

    public class BistPayGetListResponse
    {
        public BistPayGetListResultResponse result { get; set; }

    }

    public class BistPayGetListResultResponse
    {
        public int pagesCount { get; set; }

        public List<BistPayGetListItemsResponse> items { get; set; }
    }

    public class BistPayGetListItemsResponse
    {
        public string mobile { get; set; }

        public int amount { get; set; }

        public short billState { get; set; }

        public string referenceNumber { get; set; }

        public string traceNumber { get; set; }

        public string billReciverId { get; set; }
    }
}
