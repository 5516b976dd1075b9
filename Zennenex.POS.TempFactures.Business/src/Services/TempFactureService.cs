namespace Zennenex.POS.TempFactures.Business.Services
{
    using Data.Shared;
    using Infrastructure.BusinessLogic;
    using Model;
    using Shared;

    /// <summary>
    /// Temp Facture service
    /// </summary>
    internal class TempFactureService : GenericEntityService<TempFacture, ITempFactureRepository>, ITempFactureService
    {
        public TempFactureService(ITempFactureRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Deletes the temp facture having the specified id
        /// </summary>
        /// <param name="id">The temp facture id</param>
        public void Delete(int id)
        {
            // Matches on the local Id; what happens when no row matches depends on GetSingle in
            // the base service.
            var tempFacture = GetSingle(tf => tf.Id == id);
            // Binds to the entity overload inherited from the base service, since a TempFacture
            // argument cannot match Delete(int).
            Delete(tempFacture);
        }

        /// <summary>
        /// Deletes the temp facture having the specified server id
        /// </summary>
        /// <param name="serverId">The server id</param>
        public void DeleteByServerId(int serverId)
        {
            // Reuses the lookup below with no include paths, so only the invoice itself is loaded
            // before deletion.
            var tempFacture = GetByServerId(serverId);
            Delete(tempFacture);
        }

        /// <summary>
        /// Gets the temp facture with the specified server id
        /// </summary>
        /// <param name="serverId">The temp facture server id</param>
        /// <param name="includePathes">Includes</param>
        /// <returns>The temp facture</returns>
        public TempFacture GetByServerId(int serverId, params string[] includePathes)
        {
            return GetSingle(tf => tf.ServerId == serverId, includePathes);
        }
    }
}
