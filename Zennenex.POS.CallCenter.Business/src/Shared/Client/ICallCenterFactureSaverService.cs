/*
 * Contract for pushing a call-center facture as a DTO to be added or edited, or for deleting one
 * by id.
 */
using Zennenex.POS.Model.CallCenter.DTO;

namespace Zennenex.POS.CallCenter.Business.Shared.Client
{
    public interface ICallCenterFactureSaverService
    {
        void AddFacture(CallCenterFactureDto facture);

        void EditFacture(CallCenterFactureDto facture);

        void DeleteFacture(int factureId);
    }
}
