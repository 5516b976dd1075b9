/*
 * Declares storing, listing, reading and deleting temporary factures, each found either by its own
 * id or by a server id.
 */
using System.Collections.Generic;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ITempFactureService
    {
        TempFacture Add(TempFacture facture);
        List<TempFacture> GetAll();
        TempFacture Get(int id);
        void Delete(int id);
        TempFacture GetByServerId(int serverId);
        void DeleteByServerId(int serverId);
    }
}
