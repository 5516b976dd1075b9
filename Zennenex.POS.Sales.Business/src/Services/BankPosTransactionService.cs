/*
 * Gives bank POS transactions the generic entity service behaviour over
 * IBankPosTransactionRepository and adds no members. The constructor hands its repository straight
 * to the base class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class BankPosTransactionService : GenericEntityService<BankPosTransaction, IBankPosTransactionRepository>, IBankPosTransactionService
    {
        public BankPosTransactionService(IBankPosTransactionRepository repository)
            : base(repository)
        {
        }
    }
}
