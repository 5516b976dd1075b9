using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Sales.Data.SqlServer;

namespace Zennenex.POS.BusinessLogic.Console.Online
{
    /// <summary>
    /// Online orders of the console. The print controller (Zennenex.POS.PrintController) reads an invoice's online-order
    /// source from here.
    /// </summary>
    public static partial class Online
    {
        /// <summary>
        /// The online channel and order id behind an invoice, or null for an invoice taken at the
        /// POS. isFromHandheld tells a handheld's print request from the console's.
        /// </summary>
        public static OnlineOrderSourceInfo GetOnlineOrderSourceInfo(int factureId, bool isFromHandheld)
        {
            using (var context = new SalesContext())
            {
                return context.GetOnlineOrderSourceInfo(factureId);
            }
        }
    }
}
