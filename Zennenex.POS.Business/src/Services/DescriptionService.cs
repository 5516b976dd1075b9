/*
 * Wraps a description repository so callers can read and write Description records. It also
 * handles the link records that attach descriptions to ware categories (WareCategoryDescription)
 * and to single wares (WareDescription). One repository, built in the constructor over a context
 * opened with the configured connection string, serves every call for the life of the service
 * instance. Methods forward straight to the repository, and list methods copy the query result
 * into a List.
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
    public class DescriptionService : IDescriptionService
    {
        private IDescriptionRepository _repository;

        /// <summary>
        /// The context is created once here, so every later call on this instance goes through the
        /// same repository and context.
        /// </summary>
        public DescriptionService()
        {
            _repository = new DescriptionRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public Description Add(Description description)
        {
            return _repository.Add(description);
        }

        public Description Update(Description description)
        {
            return _repository.Update(description);
        }


        public List<Description> GetAll()
        {
            return _repository.GetAll().ToList();
        }


        public Description Get(int id)
        {
            return _repository.Get(id);
        }

        public Description AddWithIdentity(Description description)
        {
            return _repository.AddWithIdentity(description);
        }



        public List<WareCategoryDescription> GetWareCategoryDescriptions()
        {
            return _repository.GetWareCategoryDescriptions().ToList();
        }

        public WareCategoryDescription AddWareCategoryDescription(WareCategoryDescription wcd)
        {
            return _repository.AddWareCategoryDescription(wcd);
        }

        public void DeleteWareCategoryDescription(WareCategoryDescription wcd)
        {
            _repository.DeleteWareCategoryDescription(wcd);
        }

        public List<WareDescription> GetWareDescriptions()
        {
            return _repository.GetWareDescriptions().ToList();
        }

        public WareDescription AddWareDescription(WareDescription wd)
        {
            return _repository.AddWareDescription(wd);
        }

        public void DeleteWareDescription(WareDescription wd)
        {
            _repository.DeleteWareDescription(wd);
        }

        /// <summary>
        /// Filters the full query by Id and asks whether any row matches; the result is true only
        /// when a Description with this Id is stored.
        /// </summary>
        public bool Exists(int id)
        {
            return _repository.GetAll().Where(d => d.Id == id).Any();
        }
    }
}
