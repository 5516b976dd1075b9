/*
 * Reads and adds member introduction methods through one repository created with the service over
 * a context opened from the configured connection string. Lookups filter the repository's full
 * query by Id.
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
    public class MemberIntroductionMethodService : IMemberIntroductionMethodService
    {
        private IMemberIntroductionMethodRepository _repository;
        public MemberIntroductionMethodService()
        {
            _repository = new MemberIntroductionMethodRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public MemberIntroductionMethod AddWithIdentity(MemberIntroductionMethod introductionMethod)
        {
            return _repository.AddWithIdentity(introductionMethod);
        }

        public List<MemberIntroductionMethod> GetAll()
        {
            return _repository.GetAll().ToList();
        }


        public MemberIntroductionMethod Get(int id)
        {
            // Returns null when no method has this Id, because FirstOrDefault finds no row.
            return _repository.GetAll().Where(m => m.Id == id).FirstOrDefault();
        }



        /// <summary>
        /// True only when at least one row has this Id.
        /// </summary>
        public bool Exists(int id)
        {
            return _repository.GetAll().Where(i => i.Id == id).Any();
        }
    }
}
