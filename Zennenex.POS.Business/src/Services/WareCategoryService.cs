/*
 * Passes ware-category adds, updates and lookups to a repository that the constructor builds over
 * a new entity context on the configured connection string, so each service instance has its own
 * context. Exists answers by filtering GetAll for the id.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Business.Services
{
    public class WareCategoryService : IWareCategoryService
    {
        private IWareCategoryRepository _repository;

        public WareCategoryService()
        {
            _repository = new WareCategoryRepository(new ZennenexPosEntities(Settings.ConnectionString));
        }
        public WareCategory Add(WareCategory wareCategory)
        {
            return _repository.Add(wareCategory);
        }

        public WareCategory Update(WareCategory wareCategory)
        {
            return _repository.Update(wareCategory);
        }

        public List<WareCategory> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public WareCategory Get(int id)
        {
            return _repository.Get(id);
        }
        /// <summary>
        /// Goes to the repository's AddWithIdentity instead of Add; how the Id is treated is
        /// decided there.
        /// </summary>
        public WareCategory AddWithIdentity(WareCategory wareCategory)
        {
            return _repository.AddWithIdentity(wareCategory);
        }

        public bool Exists(int id)
        {
            // True when any category from GetAll has this id, so duplicate ids still give true and
            // an empty set gives false.
            return _repository.GetAll().Where(wc => wc.Id == id).Any();
        }
    }
}
