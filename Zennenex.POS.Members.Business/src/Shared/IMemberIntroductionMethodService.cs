/*
 * Declares the inherited entity operations for MemberIntroductionMethod, plus adding with identity
 * and checking whether an id exists.
 */
namespace Zennenex.POS.Members.Business.Shared
{
    using Infrastructure.BusinessLogic;
    using POS.Model.Members.EntityModels;

    public interface IMemberIntroductionMethodService : IEntityService<MemberIntroductionMethod>
    {
        MemberIntroductionMethod AddWithIdentity(MemberIntroductionMethod entity);
        bool Exists(int id);
    }
}
