/*
 * Repository for MemberKind rows that adds one operation to the generic repository: an
 * identity-aware insert followed by a read-back of the stored row.
 */
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.Objects;
using System.Data.Common;
using System.Linq.Expressions;

using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.Infrastructure.Data;

namespace Zennenex.POS.Members.Data.SqlServer
{
    public class MemberKindRepository : GenericEntityRepository<MemberKind, MembersContext>, IMemberKindRepository
    {

        /// <summary>
        /// The read-back uses entity.Id as it stands after the insert call and returns null if no
        /// matching row is found.
        /// </summary>
        public MemberKind AddWithIdentity(MemberKind entity)
        {
            using (MembersContext context = this.Context)
            {
                context.InsertMemberKindWithIdentity(entity);
                return context.MemberKinds.Where(mk => mk.Id == entity.Id).FirstOrDefault();
            }
        }
    }

    
}
