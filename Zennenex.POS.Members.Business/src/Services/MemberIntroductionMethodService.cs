/*
 * Serves MemberIntroductionMethod records with the inherited generic operations, plus an
 * identity-aware add and an existence check by Id.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class MemberIntroductionMethodService : GenericEntityService<MemberIntroductionMethod, IMemberIntroductionMethodRepository>, IMemberIntroductionMethodService
    {
        public MemberIntroductionMethodService(IMemberIntroductionMethodRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Calls the repository directly instead of the base Add, and returns whatever entity the
        /// repository gives back.
        /// </summary>
        public MemberIntroductionMethod AddWithIdentity(MemberIntroductionMethod entity)
        {
            return _repository.AddWithIdentity(entity);
        }

        /// <summary>
        /// Returns true exactly when GetSingle finds a non-null record with this Id. An unknown Id
        /// such as 0 gives false.
        /// </summary>
        public bool Exists(int id)
        {
            return GetSingle(mim => mim.Id == id) != null;
        }
    }
}
