/*
 * Bank POS access, adding a list filtered by status.
 */
using System.Collections.Generic;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public interface IBankPosService : IBaseService<BANK_POS>
    {
        IEnumerable<BANK_POS> GetBankPosList(Session session, int status);
    }
    
}
