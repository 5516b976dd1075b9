/*
 * Declares a BANK_POS repository that adds a list filtered by integer status.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository
{
    public interface IBankPosRepository : Base.IRepository<Entity.BANK_POS>
    {
        IEnumerable<Entity.BANK_POS> GetBankPosList(int status);
    }
}
