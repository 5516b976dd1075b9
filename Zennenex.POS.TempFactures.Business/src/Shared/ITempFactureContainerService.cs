namespace Zennenex.POS.TempFactures.Business.Shared
{
    using Infrastructure.BusinessLogic;
    using Model;

    /// <summary>
    /// Adds no members; it gives this entity's service a type of its own to resolve.
    /// </summary>
    public interface ITempFactureContainerService : IEntityService<TempFactureContainer>
    {
    }
}
