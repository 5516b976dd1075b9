using System.Data.Entity;
using System.Data.Objects;
using System.Data.Common;
using System.Linq.Expressions;

using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.Infrastructure.Data;


namespace Zennenex.POS.Members.Data.SqlServer
{
    public class MemberPhoneRepository : GenericEntityRepository<MemberPhone, MembersContext>, IMemberPhoneRepository
    {
    }
}
