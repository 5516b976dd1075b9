/*
 * Passes temp-facture adds, lookups and deletes to a repository that the constructor builds over a
 * new entity context on the configured connection string. The server-id methods first map a server
 * id to the local id, then reuse Get or Delete with it.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Services
{
    public class TempFactureService : ITempFactureService
    {
        private ITempFactureRepository _repository;

        public TempFactureService()
        {
            _repository = new TempFactureRepository(new ZennenexPosEntities(Zennenex.POS.Business.Setting.Settings.ConnectionString));
        }

        public TempFacture Add(TempFacture facture)
        {
            return _repository.Add(facture);
        }

        public List<TempFacture> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public TempFacture Get(int id)
        {
            return _repository.Get(id);
        }

        public void Delete(int id)
        {
            _repository.Delete(id);
        }

        public TempFacture GetByServerId(int serverId)
        {
            int? id = _repository.GetTempFactureIdByServerId(serverId);

            // A null id means no local record matches serverId, so the caller gets null and Get is
            // never called.
            if (id == null)
                return null;

            return this.Get(id.Value);
        }

        public void DeleteByServerId(int serverId)
        {
            int? id = _repository.GetTempFactureIdByServerId(serverId);

            // With no match for serverId, the method returns and nothing is deleted.
            if (id == null)
                return;

            this.Delete(id.Value);
        }
    }
}
