/*
 * Repository for MemberType entities; every member comes from the generic entity repository over
 * MembersContext, since the class adds none.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Data.SqlServer
{
    public class MemberTypeRepository : GenericEntityRepository<MemberType, MembersContext>,
                                        IMemberTypeRepository
    {
        
    }
}
