/*
 * Exposes the stored discount groups as a list, read through a repository built once in the
 * constructor over a context opened with the configured connection string; GetAll copies the
 * repository query into a List.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Business.Services
{
    public class DiscountGroupService : IDiscountGroupService
    {
        private IDiscountGroupRepository _repository;

        public DiscountGroupService()
        {
            _repository = new DiscountGroupRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public List<DiscountGroup> GetAll()
        {
            return _repository.GetAll().ToList();
        }

    }
}
