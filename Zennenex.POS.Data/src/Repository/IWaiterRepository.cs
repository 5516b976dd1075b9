/*
 * Declares FACTURE_INCHARGE lookups by its own id or by a user id.
 */
namespace Zennenex.POS.Data.Repository
{
    public interface IWaiterRepository : Base.IRepository<Entity.FACTURE_INCHARGE>
    {
        Entity.FACTURE_INCHARGE GetWaiterById(int waiterId);
        Entity.FACTURE_INCHARGE GetWaiterByUserId(int userId);
    }
}
