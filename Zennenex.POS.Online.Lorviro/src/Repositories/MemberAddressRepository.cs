/*
 * Repository for MEMBER_ADDRESS rows; its only code passes the caller's DbContext to the base
 * Repository.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class MemberAddressRepository : Repository<MEMBER_ADDRESS>
    {
        public MemberAddressRepository(DbContext context) : base(context)
        {
        }
    }
}
