/*
 * Gathers figures for one member's summary board: total invoice price, total debit, the items of
 * the last order and the favorite wares. Each method creates its own repository over a new context
 * from the configured connection string and passes the member Id straight through. Calls therefore
 * share no state and can run in any order.
 */
using System.Collections.Generic;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Services
{
    public class MemberSummaryBoardService
    {
        public double GetTotalFacturePrice(int memberId)
        {
            MemberSummaryBoardRepository repository = new MemberSummaryBoardRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            return repository.GetTotalFacturePrice(memberId);
        }

        public double GetTotalDebitPrice(int memberId)
        {
            MemberSummaryBoardRepository repository = new MemberSummaryBoardRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            return repository.GetTotalDebitPrice(memberId);
        }

        public List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId)
        {
            MemberSummaryBoardRepository repository = new MemberSummaryBoardRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            return repository.GetLastOrder(memberId);
        }

        /// <summary>
        /// waresCount is handed to the repository unchanged to size the favorite list.
        /// </summary>
        public List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount)
        {
            MemberSummaryBoardRepository repository = new MemberSummaryBoardRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
            return repository.GetFavoriteWares(memberId, waresCount);
        }
    }
}
