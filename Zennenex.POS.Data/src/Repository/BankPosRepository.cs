/*
 * Reads bank POS records through the base repository and filters them by an integer status flag.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;
using Zennenex.POS.Data.Repository.Base;

namespace Zennenex.POS.Data.Repository
{
    public class BankPosRepository : Repository <BANK_POS>,IBankPosRepository
    {
        private ZennenexDbContext _context;
        public BankPosRepository(ZennenexDbContext context) : base(context)
        {
        }

        public System.Collections.Generic.IEnumerable<BANK_POS> GetBankPosList(int status)
        {
            // Zero selects records whose status is false; any other value, such as 1 or -1,
            // selects true ones.
            return GetMany(b => b.Bank_POS_Status == (status != 0));
        }
    }
}
