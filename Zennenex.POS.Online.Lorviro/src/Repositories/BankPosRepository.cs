/*
 * Repository for BANK_POS rows over a caller-supplied DbContext; all behaviour comes unchanged
 * from the base Repository.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class BankPosRepository : Repository<BANK_POS>
    {
        public BankPosRepository(DbContext context) : base(context)
        {
        }
    }
}
