/*
 * Account service that adds two reads of FullInfoAccount records to the inherited generic entity
 * operations. Those reads go through a second repository passed in alongside the account
 * repository. Adds and other writes still go through the base methods on the account repository.
 */
using System;
using AutoMapper;
using Zennenex.POS.Model;
using Zennenex.Accounting.Data;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.Infrastructure.Data;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Accounting.Data.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using System.Linq.Expressions;
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business.Services
{
    public class AccountService : GenericEntityService<Account, IAccountRepository>, IAccountService
    {
        /// <summary>
        /// Source for FullInfoAccount rows; this class only reads from it.
        /// </summary>
        private IFullInfoAccountRepository _fullAccountRepository;

        public AccountService(IAccountRepository repository, IFullInfoAccountRepository fullAccountRepository)
            : base(repository)
        {
            _fullAccountRepository = fullAccountRepository;
        }

        public List<FullInfoAccount> GetFullInfoAccounts()
        {
            return _fullAccountRepository.GetAll();
        }

        /// <summary>
        /// Unlike the overload above, hands the filter expression to the repository's GetMany
        /// instead of fetching every row.
        /// </summary>
        public List<FullInfoAccount> GetFullInfoAccounts(Expression<Func<FullInfoAccount, bool>> filter)
        {
            return _fullAccountRepository.GetMany(filter);
        }
    }
}
