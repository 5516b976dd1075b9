using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Needs nothing beyond IRepository; every add, update and delete saves at once.
    /// </summary>
    public interface IBankPosTransactionRepository : IRepository<BankPosTransaction>
    {
    }

    public class BankPosTransactionRepository : Repository<BankPosTransaction>, IBankPosTransactionRepository
    {
        public BankPosTransactionRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
