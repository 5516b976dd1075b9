/*
 * Passes call-center facture log add, update and lookup calls straight through to a repository;
 * GetAll turns the repository's results into a list.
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
    public class CallCenterFactureLogService : ICallCenterFactureLogService
    {
        private ICallCenterFactureLogRepository _repository;

        /// <summary>
        /// Each service instance builds its own repository and data context from the configured
        /// connection string.
        /// </summary>
        public CallCenterFactureLogService()
        {
            _repository = new CallCenterFactureLogRepository(new ZennenexPosEntities(Settings.ConnectionString));
        }

        public CallCenterFactureLog Add(CallCenterFactureLog log)
        {
            return _repository.Add(log);
        }

        public CallCenterFactureLog Update(CallCenterFactureLog log)
        {
            return _repository.Update(log);
        }

        public List<CallCenterFactureLog> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public CallCenterFactureLog Get(int id)
        {
            return _repository.Get(id);
        }
    }
}
