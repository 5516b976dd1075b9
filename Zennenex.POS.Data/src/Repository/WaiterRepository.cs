/*
 * Finds one FACTURE_INCHARGE row either by its own id or by the linked UserId.
 */
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;


namespace Zennenex.POS.Data.Repository
{
    public class WaiterRepository : Base.Repository <FACTURE_INCHARGE>, IWaiterRepository
    {

        public WaiterRepository(ZennenexDbContext context) : base(context)
        {
        }

        public FACTURE_INCHARGE GetWaiterById(int waiterId)
        {
            return FirstOrDefault(w => w.FACTURE_INCHARGE_ID == waiterId);
        }

        public FACTURE_INCHARGE GetWaiterByUserId(int userId)
        {
            // No ordering is passed, so if several rows share a UserId, which one is returned is
            // not fixed.
            return FirstOrDefault(w => w.UserId == userId);
        }


    }
}
