/*
 * Declares the repository contract for MemberIntroductionMethod entities: the generic entity
 * repository plus one add method returning an entity.
 */
namespace Zennenex.POS.Members.Data.Shared
{
    using Zennenex.Infrastructure.Data;    
    using System.Linq.Expressions;

    using Zennenex.POS.Model.Members.EntityModels;  

    public interface IMemberIntroductionMethodRepository : IEntityRepository<MemberIntroductionMethod>
    {
        MemberIntroductionMethod AddWithIdentity(MemberIntroductionMethod entity);
    }
}
