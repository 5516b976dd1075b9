/*
 * Has the same shape as the introduction-method contract, applied to MemberKind: entity
 * operations, AddWithIdentity and an id check.
 */
namespace Zennenex.POS.Members.Business.Shared
{
    using Infrastructure.BusinessLogic;
    using POS.Model.Members.EntityModels;

    public interface IMemberKindService : IEntityService<MemberKind>
    {
        MemberKind AddWithIdentity(MemberKind entity);
        bool Exists(int id);
    }
}
