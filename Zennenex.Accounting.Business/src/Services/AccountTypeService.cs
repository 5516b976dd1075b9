/*
 * Account type service with no behaviour of its own: every operation is inherited from
 * GenericEntityService and works on the injected account type repository.
 */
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
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business.Services
{
    public class AccountTypeService : GenericEntityService<AccountType, IAccountTypeRepository>, IAccountTypeService
    {
        public AccountTypeService(IAccountTypeRepository repository)
            : base(repository)
        {

        }
    }
}
