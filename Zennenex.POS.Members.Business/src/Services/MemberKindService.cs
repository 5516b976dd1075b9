/*
 * Serves MemberKind records with the inherited generic operations, plus an identity-aware add and
 * an existence check by Id.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class MemberKindService : GenericEntityService<MemberKind, IMemberKindRepository>, IMemberKindService
    {
        public MemberKindService(IMemberKindRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Skips the base Add and returns the repository's result directly.
        /// </summary>
        public MemberKind AddWithIdentity(MemberKind entity)
        {
            return _repository.AddWithIdentity(entity);
        }

        /// <summary>
        /// Returns true only when GetSingle yields a non-null record for this Id.
        /// </summary>
        public bool Exists(int id)
        {
            return GetSingle(mk => mk.Id == id) != null;
        }
    }
}
