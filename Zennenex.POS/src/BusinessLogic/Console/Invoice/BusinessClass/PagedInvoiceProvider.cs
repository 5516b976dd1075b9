using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.BusinessLogic.DataVirtualization;

namespace Zennenex.POS.BusinessLogic.Console.Invoice.BusinessClass
{
    /// <summary>
    /// Item provider whose count is fixed at 100 and whose fetches each wait one second first.
    /// </summary>
    public class PagedInvoiceProvider : IItemsProvider<Facture>
    {

        static readonly int _count = 100;
        static readonly int _fetchDelay = 1000;
        public int FetchCount()
        {
            Thread.Sleep(_fetchDelay);
            return _count;
        }

        /// <summary>
        /// Returns a range of items.
        /// </summary>
        /// <param name="startIndex">The start index.</param> <param name="count">The number of items.</param>
        public IList<Facture> FetchRange(int startIndex, int count)
        {
            Thread.Sleep(_fetchDelay);
           // Asks for the invoices up to the end of the range and returns only the requested range.
           return Invoice.GetAll(startIndex + count).Skip(startIndex).Take(count).ToList();
           
        }

    }
}
