/*
 * Contract for call-center factures built on IEntityService<CallCenterFacture>. It adds editing
 * with containers and per-user navigation (last, or previous and next relative to a current
 * facture id). It also covers deletion that returns a facture, a member's last facture id, and
 * moving a facture to another branch.
 */
using Zennenex.POS.Model.CallCenter;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.POS.CallCenter.Business.Shared.Common
{
    public interface ICallCenterFactureService : IEntityService<CallCenterFacture>
    {
        CallCenterFacture EditWithContainers(CallCenterFacture entity);

        CallCenterFacture GetLastFacture(int userId);
        
        CallCenterFacture GetPreviousFacture(int userId, int currentFactureId);
        
        CallCenterFacture GetNextFactureService(int userId, int currentFactureId);
        
        CallCenterFacture DeleteFacture(int factureId);

        int GetMemberLastFactureId(int memberId);

        /// <summary>
        /// The two new price arguments travel with the changeDeliveryPrices flag; the branch change
        /// itself is keyed by facture id and new branch id.
        /// </summary>
        void ChangeFactureBranch(int factureId, int newBranchId, bool changeDeliveryPrices, int newDeliveryPaymentPrice,
            int newDriverSharePrice);
    }
}
