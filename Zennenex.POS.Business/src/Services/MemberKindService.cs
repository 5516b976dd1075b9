/*
 * Reads and adds member kinds through a repository built once per service over a context from the
 * configured connection string. Get and Exists both filter the repository's full query by Id.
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
    public class MemberKindService : IMemberKindService
    {
        private IMemberKindRepository _repository;
        public MemberKindService()
        {
            _repository = new MemberKindRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public MemberKind AddWithIdentity(MemberKind memberKind)
        {
            return _repository.AddWithIdentity(memberKind);
        }

        public List<MemberKind> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public MemberKind Get(int id)
        {
            // Gives null for an Id with no matching kind instead of throwing.
            return _repository.GetAll().Where(mk => mk.Id == id).FirstOrDefault();
        }



        public bool Exists(int id)
        {
            return _repository.GetAll().Where(mk => mk.Id == id).Any();
        }
    }
}
