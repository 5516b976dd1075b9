/*
 * Reads and adds regions through a repository created once with the service over a context from
 * the configured connection string. Get returns null and Exists returns false when no region has
 * the Id; both filter the full query.
 */
using System.Collections.Generic;
using System.Linq;

using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Business.Interfaces;

namespace Zennenex.POS.Business.Services
{
    public class RegionService : IRegionService
    {
        private IRegionRepository _repository;
        public RegionService()
        {
            _repository = new RegionRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public Region AddWithIdentity(Region region)
        {
            return _repository.AddWithIdentity(region);            
        }

        public List<Region> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public Region Get(int id)
        {
            return _repository.GetAll().Where(r => r.Id == id).FirstOrDefault();
        }



        public bool Exists(int id)
        {
            return _repository.GetAll().Where(r => r.Id == id).Any();
        }
    }
}
