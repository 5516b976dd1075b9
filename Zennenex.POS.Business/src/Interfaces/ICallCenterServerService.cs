/*
 * Contract for talking to the call-center server. It fetches queued messages and reference data
 * such as the menu, members, wares and reject reasons, and it reports facture events and accept or
 * reject results back to the server. The Server alias marks types from the web service client, so
 * Server.CallCenterRejectReason stays distinct from the local model type with the same name.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;
using Server = Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterServer;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterServerService
    {
        /// <summary>
        /// Returns a local model message, not a Server type.
        /// </summary>
        CallCenterMessage GetNextMessage(int branchId);

        /// <summary>
        /// The three Send methods return a bool result and take a message id, a branch id and a
        /// facture id.
        /// </summary>
        bool SendAddFactureMessage(int messageId, int branchId, int factureId);

        bool SendEditFactureMessage(int messageId, int branchId, int factureId);

        bool SendDeleteFactureMessage(int messageId, int branchId, int factureId);

        bool SendAreYouAliveMessage(int branchId);

        Server.Menu GetMenu();

        List<Server.CallCenterRejectReason> GetRejectReasons();

        Server.Member GetMember(int id);

        Server.Region GetRegion(int id);

        Server.MemberIntroductionMethod GetMemberIntroductionMethod(int id);

        Server.MemberKind GetMemberKind(int id);

        Server.Ware GetWare(int id);

        Server.WareCategory GetWareCategory(int id);

        Server.Description GetDescription(int id);

        void AddFactureAccepted(int branchId, int factureId);

        /// <summary>
        /// Rejections carry a reason id and free-text descriptions, while acceptances carry only
        /// the branch and facture ids.
        /// </summary>
        void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions);

        void EditFactureAccepted(int branchId, int factureId);

        void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions);

        void DeleteFactureAccepted(int branchId, int factureId);

        void FactureDelivered(int branchId, int factureId);

        void FacturePaidOff(int branchId, int factureId);

        /// <summary>
        /// The branch id is optional and defaults to null, unlike the edit and delete
        /// notifications, which take only the facture id.
        /// </summary>
        void FactureAdded(int factureId, int? branchId = null);

        void FactureEdited(int factureId);

        void FactureDeleted(int factureId);

        /// <summary>
        /// Returns the local CallCenterFacture model that is active for a facture id.
        /// </summary>
        CallCenterFacture GetActiveCallCenterFacture(int factureId);

        /// <summary>
        /// Moves a facture to another branch. The delivery payment and driver share prices are
        /// passed with a flag that says whether to change them.
        /// </summary>
        void ChangeFactureBranch(int factureId, int newBranchId, bool changeDeliveryPrices, int deliveryPaymentPrice, int driverSharePrice);
    }
}
