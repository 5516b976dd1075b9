/*
 * Contract for sending an added, edited or deleted facture to a branch under a given message id;
 * each call returns a bool.
 */
namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    public interface IFactureSenderService
    {
        bool SendAddedFacture(int messageId, int branchId, int factureId);

        bool SendEditedFacture(int messageId, int branchId, int factureId);

        bool SendDeletedFacture(int messageId, int branchId, int factureId);
    }
}
