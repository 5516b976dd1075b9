/*
 * Adds, updates and looks up members through a repository created once per service instance over a
 * context opened from the configured connection string. It also checks whether an Id or a name is
 * already in use.
 */
using System;
using System.Linq;

using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Business.Interfaces;

namespace Zennenex.POS.Business.Services
{
    public class MemberService : IMemberService
    {
        private IMemberRepository _repository;

        public MemberService()
        {
            _repository = new MemberRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }



        public Model.Member Add(Model.Member member)
        {
            return _repository.Add(member);
        }

        public Model.Member AddWithIdentity(Model.Member member)
        {
            return _repository.AddWithIdentity(member);            
        }

        public Model.Member Update(Model.Member member)
        {
            return _repository.Update(member);
        }
        
        public int GetNewId()
        {
            // The next Id is the highest stored Id plus one: with Ids 1, 4 and 7 it returns 8, so
            // gaps below the maximum are not reused.
            return _repository.GetAll().Max(m => m.Id) + 1;
        }

        public bool IsIdExists(int id)
        {
            return _repository.GetAll().Where(m => m.Id == id).Any();
        }

        public bool IsNameExists(string name)
        {
            return _repository.GetAll().Where(m => m.Name.Equals(name)).Any();
        }

        public Model.Member Get(int id)
        {
            return _repository.Get(id);
        }
        
   }
}
