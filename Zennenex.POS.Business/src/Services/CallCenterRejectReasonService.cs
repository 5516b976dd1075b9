/*
 * Passes call-center reject reason operations directly to a repository and returns whatever it
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterRejectReasonService : ICallCenterRejectReasonService
    {
        private ICallCenterRejectReasonRepository _repository;

        /// <summary>
        /// Each instance builds its own entity context from the configured connection string.
        /// </summary>
        public CallCenterRejectReasonService()
        {
            _repository = new CallCenterRejectReasonRepository(new ZennenexPosEntities(Settings.ConnectionString));
        }

        /// <summary>
        /// AddWithIdentity and Add each call the repository method of the same name and add nothing
        /// of their own.
        /// </summary>
        public CallCenterRejectReason AddWithIdentity(CallCenterRejectReason reason)
        {
            return _repository.AddWithIdentity(reason);
        }

        public CallCenterRejectReason Add(CallCenterRejectReason reason)
        {
            return _repository.Add(reason);
        }

        public CallCenterRejectReason Update(CallCenterRejectReason reason)
        {
            return _repository.Update(reason);
        }

        public List<CallCenterRejectReason> GetAll()
        {
            // Materialises the repository's results into a list before returning.
            return _repository.GetAll().ToList();
        }

        public CallCenterRejectReason Get(int id)
        {
            return _repository.Get(id);
        }
    }
}
