/*
 * Serves MemberGroupMember records through the generic entity service. It adds nothing beyond the
 * inherited operations over the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class MemberGroupMemberService : GenericEntityService<MemberGroupMember, IMemberGroupMemberRepository>, IMemberGroupMemberService
    {
        public MemberGroupMemberService(IMemberGroupMemberRepository repository)
            : base(repository)
        {
        }
    }
}
