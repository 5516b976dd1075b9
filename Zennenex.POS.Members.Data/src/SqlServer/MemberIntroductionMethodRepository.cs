/*
 * Repository for MemberIntroductionMethod rows that adds one operation to the generic repository:
 * an identity-aware insert followed by a read-back of the stored row.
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
    public class MemberIntroductionMethodRepository : GenericEntityRepository<MemberIntroductionMethod, MembersContext>, IMemberIntroductionMethodRepository
    {

        /// <summary>
        /// Inserts through the context's identity-aware insert, then queries the row by entity.Id
        /// in the same context; FirstOrDefault yields null when no row has that Id.
        /// </summary>
        public MemberIntroductionMethod AddWithIdentity(MemberIntroductionMethod entity)
        {
            using (MembersContext context = this.Context)
            {
                context.InsertMemberIntroductionMethodWithIdentity(entity);
                return context.MemberIntroductionMethods.Where(m => m.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
