/*
 * Serves DiscountGroupWareCategoryMemberShare records through the generic entity service. It adds
 * no members, so all behaviour comes from the base class and the repository handed to the
 * constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Members.Business.Services
{
    public class DiscountGroupWareCategoryMemberShareService : GenericEntityService<DiscountGroupWareCategoryMemberShare, IDiscountGroupWareCategoryMemberShareRepository>, IDiscountGroupWareCategoryMemberShareService
    {
        public DiscountGroupWareCategoryMemberShareService(IDiscountGroupWareCategoryMemberShareRepository repository)
            : base(repository)
        {
        }
    }
}
