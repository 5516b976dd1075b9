namespace Zennenex.POS.Members.Data.Shared
{
    using Zennenex.Infrastructure.Data;

    using Zennenex.POS.Model.Members.EntityModels;

    /// <summary>
    /// Declares no members, so the generic entity repository operations are its whole contract.
    /// </summary>
    public interface IMemberGroupRepository : IEntityRepository<MemberGroup>
    {
    }
}
