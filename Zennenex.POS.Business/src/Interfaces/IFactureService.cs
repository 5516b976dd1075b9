/*
 * Contract for a user's factures: insert, edit, delete, and lookup by id or server id.
 */
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IFactureService
    {
        Facture Insert(Facture facture);
        Facture Edit(Facture facture);
        Facture Get(int id);
        Facture GetLastFacture(int userId);
        /// <summary>
        /// Previous and next lookups step through one user's factures, relative to a current
        /// facture id.
        /// </summary>
        Facture GetPreviousFacture(int userId, int currentFactureId);
        Facture GetNextFacture(int userId, int currentFactureId);
        Facture DeleteFacture(int factureId);
        /// <summary>
        /// Updates only the two delivery price fields of an existing facture.
        /// </summary>
        void ChangeDeliveryPrices(int factureId, int deliveryPaymentPrice, int driverSharePrice);
        Facture GetByServerId(int serverFactureId);
    }
}
