/*
 * Contract for storing and looking up CallCenterFacture records, by record id or by facture id.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterFactureService
    {
        CallCenterFacture Add(CallCenterFacture facture);
        CallCenterFacture Update(CallCenterFacture facture);
        List<CallCenterFacture> GetAll();
        CallCenterFacture Get(int id);
        /// <summary>
        /// Looks up the facture currently marked active for a facture id.
        /// </summary>
        CallCenterFacture GetActiveFacture(int factureId);
        /// <summary>
        /// A second Get overload keyed by both branch id and facture id.
        /// </summary>
        CallCenterFacture Get(int branchId, int factureId);
    }
}
