/*
 * Reads and writes branch records through a repository. Each instance builds its own data context
 * from Settings.ConnectionString in the constructor, so the connection string has to be assigned
 * before a BranchService is created.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Data;
using Zennenex.POS.Model;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data.SqlServer.Repositories;

namespace Zennenex.POS.Business.Services
{
    public class BranchService:IBranchService
    {
        private IBranchRepository _repository;

        public BranchService()
        {
            _repository=new BranchRepository(new Data.SqlServer.ZennenexPosEntities(Settings.ConnectionString));
        }

        public Zennenex.POS.Model.Branch Add(Zennenex.POS.Model.Branch branch)
        {
            return _repository.Add(branch);
        }

        public Zennenex.POS.Model.Branch Update(Zennenex.POS.Model.Branch branch)
        {
            return _repository.Update(branch);
        }

        /// <summary>
        /// Materializes the repository's query into a List, so callers get a snapshot that later
        /// database changes do not update.
        /// </summary>
        public List<Zennenex.POS.Model.Branch> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public Zennenex.POS.Model.Branch Get(int id)
        {
            return _repository.Get(id);
        }
    }
}
