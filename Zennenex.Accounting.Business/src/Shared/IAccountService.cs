/*
 * Contract for the account service: generic Account operations plus two reads of FullInfoAccount
 * records, returning either all of them or those matching a filter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Business.Shared
{
    public interface IAccountService : IEntityService<Account>
    {
        List<FullInfoAccount> GetFullInfoAccounts();
        List<FullInfoAccount> GetFullInfoAccounts(Expression<Func<FullInfoAccount, bool>> filter);
    }
}
