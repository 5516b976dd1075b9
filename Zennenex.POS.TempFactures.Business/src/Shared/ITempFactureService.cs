namespace Zennenex.POS.TempFactures.Business.Shared
{
    using Infrastructure.BusinessLogic;
    using Model;

    /// <summary>
    /// Temp Facture service
    /// </summary>
    public interface ITempFactureService : IEntityService<TempFacture>
    {
        /// <summary>
        /// Deletes the temp facture having the specified id
        /// </summary>
        /// <param name="id">The temp facture id</param>
        void Delete(int id);

        /// <summary>
        /// Deletes the temp facture having the specified server id
        /// </summary>
        /// <param name="serverId">The server id</param>
        void DeleteByServerId(int serverId);

        /// <summary>
        /// Gets the temp facture with the specified server id
        /// </summary>
        /// <param name="serverId">The temp facture server id</param>
        /// <param name="includePathes">Includes</param>
        /// <returns>The temp facture</returns>
        TempFacture GetByServerId(int serverId, params string[] includePathes);
    }
}
