/*
 * Contract that sends Facture adds and edits through the call-center web service client types, and
 * deletes a facture by its server-side id.
 */
using Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterClientService
    {
        void AddFacture(Facture f);
        void EditFacture(Facture f);
        void DeleteFacture(int serverFactureId);
    }
}
