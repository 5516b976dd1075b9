/*
 * Contract for fetching the next message for a branch, or a facture by id.
 */
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    public interface IFactureProviderService
    {
        CallCenterMessage GetNextMessage(int branchId);
        CallCenterFacture GetFacture(int id);
    }
}
