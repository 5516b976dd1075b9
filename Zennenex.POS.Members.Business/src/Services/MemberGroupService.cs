/*
 * Serves MemberGroup records through the generic entity service, with no logic of its own. Every
 * operation is inherited and runs over the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class MemberGroupService : GenericEntityService<MemberGroup, IMemberGroupRepository>, IMemberGroupService
    {
        public MemberGroupService(IMemberGroupRepository repository)
            : base(repository)
        {
        }
    }
}
