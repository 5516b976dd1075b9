using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// The member summary board's figures, from the database's MemberSummaryBoard* procedures (as Zennenex.POS.Members.Data reads them).
    /// </summary>
    public class MemberSummaryBoardRepository
    {
        private readonly IUnitOfWork _unitOfWork;

        public MemberSummaryBoardRepository(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public double GetTotalFacturePrice(int memberId)
        {
            // An empty or null result from the procedure reads as 0.
            return _unitOfWork.Database.SqlQuery<double?>("exec MemberSummaryBoardTotalFacturePrice @MemberId", new SqlParameter("MemberId", memberId)).FirstOrDefault() ?? 0;
        }

        public double GetTotalDebitPrice(int memberId)
        {
            // An empty or null result reads as 0.
            return _unitOfWork.Database.SqlQuery<double?>("exec MemberSummaryBoardTotalDebitPrice @MemberId", new SqlParameter("MemberId", memberId)).FirstOrDefault() ?? 0;
        }

        public List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId)
        {
            // Result columns map to the MemberSummaryBoardLastOrderItem properties by name, so
            // renaming either side breaks the read.
            return _unitOfWork.Database.SqlQuery<MemberSummaryBoardLastOrderItem>("exec MemberSummaryBoardLastOrder @MemberId", new SqlParameter("MemberId", memberId)).ToList();
        }

        public List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount)
        {
            // waresCount goes in as @Top, and both values travel as parameters rather than in the
            // command text.
            return _unitOfWork.Database.SqlQuery<MemberSummaryBoardFavoriteWares>("exec MemberSummaryBoardFavoriteWares @MemberId, @Top", new SqlParameter("MemberId", memberId), new SqlParameter("Top", waresCount)).ToList();
        }
    }
}
