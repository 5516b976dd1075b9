namespace Zennenex.POS.Data.Repository
{
    /// <summary>
    /// Waiters are stored as FACTURE_INCHARGE rows.
    /// </summary>
    public interface IWaiterRepository : Base.IRepository<DataModel.FACTURE_INCHARGE>
    {
        DataModel.FACTURE_INCHARGE GetWaiterById(int waiterId);
        /// <summary>
        /// Looks up the waiter linked to a login user.
        /// </summary>
        DataModel.FACTURE_INCHARGE GetWaiterByUserId(int userId);
    }
}
