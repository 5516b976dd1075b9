/*
 * Outgoing check service with no behaviour of its own: every operation is inherited from
 * GenericEntityService over the injected outgoing check repository.
 */
using AutoMapper;
using Zennenex.POS.Model;
using Zennenex.Accounting.Data;
using Zennenex.Infrastructure.Data;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Accounting.Data.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business.Services
{
    public class OutGoingCheckService : GenericEntityService<OutGoingCheck, IOutGoingCheckRepository>, IOutGoingCheckService
    {
        public OutGoingCheckService(IOutGoingCheckRepository repository)
            : base(repository)
        {

        }
    }
}
