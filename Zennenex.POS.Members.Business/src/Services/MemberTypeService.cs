/*
 * Provides MemberType operations only through the inherited GenericEntityService and adds nothing
 * of its own. Its only constructor requires the IMemberTypeRepository to use.
 */
namespace Zennenex.POS.Members.Business.Services
{
    using Zennenex.POS.Model.Members.EntityModels;
    using Zennenex.POS.Members.Data.Shared;
    using Infrastructure.BusinessLogic;
    using Shared;

    public class MemberTypeService : GenericEntityService<MemberType, IMemberTypeRepository>, IMemberTypeService
    {
        #region Constructors

        public MemberTypeService(IMemberTypeRepository repository)
            : base(repository)
        {
        }

        #endregion
    }
}
