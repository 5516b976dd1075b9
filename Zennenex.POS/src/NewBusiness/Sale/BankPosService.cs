/*
 * Lists bank POS records that have a given status. The records are read through a unit of work
 * bound to the caller's session and disposed after the query.
 */
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;
using Zennenex.Infrastructure.DependencyInjection;
using System.Collections.Generic;

namespace Zennenex.POS.NewBusiness.Sale
{
    public class BankPosService : BaseService<BANK_POS>, IBankPosService
    {

        public IEnumerable<BANK_POS> GetBankPosList(Session session, int status)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return uow.BankPos.GetBankPosList(status);
            }
        }
    }
}
