/*
 * Works like the category service, but for wares: a repository over a new entity context on the
 * configured connection string takes adds, updates and lookups, and Exists checks GetAll for a
 * matching id.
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
    public class WareService : IWareService
    {
        private IWareRepository _repository;

        public WareService()
        {
            _repository = new WareRepository (new ZennenexPosEntities(Settings.ConnectionString));
        }

        public Ware Add(Ware ware)
        {
            return _repository.Add(ware);
        }

        public Ware Update (Ware ware)
        {
            return _repository.Update(ware);
        }

        public List<Ware> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public Ware Get(int id)
        {
            return _repository.Get(id);
        }

        public Ware AddWithIdentity(Ware ware)
        {
            return _repository.AddWithIdentity(ware);
        }

        public bool Exists(int id)
        {
            // Any() stops at the first match, and with no wares at all the result is false.
            return _repository.GetAll().Where(w => w.Id == id).Any();
        }
    }
}
