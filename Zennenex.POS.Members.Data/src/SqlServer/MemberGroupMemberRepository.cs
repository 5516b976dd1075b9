/*
 * Repository for MemberGroupMember rows in MembersContext; it declares no members and takes all
 * its data access from GenericEntityRepository.
 */
using System.Data.Entity;
using System.Data.Objects;
using System.Data.Common;
using System.Linq.Expressions;

using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.Infrastructure.Data;


namespace Zennenex.POS.Members.Data.SqlServer
{
    public class MemberGroupMemberRepository : GenericEntityRepository<MemberGroupMember, MembersContext>, IMemberGroupMemberRepository
    {
    }
}
