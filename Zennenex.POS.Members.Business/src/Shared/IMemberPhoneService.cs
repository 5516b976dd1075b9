namespace Zennenex.POS.Members.Business.Shared
{
    using Infrastructure.BusinessLogic;
    using Model.Members.EntityModels;

    /// <summary>
    /// Adds nothing to IEntityService. ModuleInitializer binds it to MemberPhoneService.
    /// </summary>
    public interface IMemberPhoneService : IEntityService<MemberPhone>
    {
    }
}
