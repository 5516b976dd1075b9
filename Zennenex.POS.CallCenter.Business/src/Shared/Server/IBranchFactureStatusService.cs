/*
 * Contract for reporting a facture's outcome, with every call keyed by branch id and facture id.
 * Outcomes are add or edit accepted or rejected, delete accepted, delivered, and paid off. The two
 * rejection calls also pass a reason id and description text.
 */
namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    public interface IBranchFactureStatusService
    {
        void AddFactureAccepted(int branchId, int factureId);

        void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions);

        void EditFactureAccepted(int branchId, int factureId);

        void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions);

        void DeleteFactureAccepted(int branchId, int factureId);

        void FactureDelivered(int branchId, int factureId);
        
        void FacturePaidOff(int branchId, int factureId);
    }
}
