/*
 * Gives AccountType entities the generic repository operations over AccountingContext and adds no
 * members of its own.
 */
using Zennenex.Accounting.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Data.SqlServer
{
    public class AccountTypeRepository : GenericEntityRepository<AccountType, AccountingContext>, IAccountTypeRepository
    {
    }
}
