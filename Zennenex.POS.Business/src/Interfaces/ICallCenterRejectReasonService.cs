/*
 * Contract for managing CallCenterRejectReason records, with update, list and get by id.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterRejectReasonService
    {
        CallCenterRejectReason Add(CallCenterRejectReason reason);

        /// <summary>
        /// A second add operation, kept separate from Add.
        /// </summary>
        CallCenterRejectReason AddWithIdentity(CallCenterRejectReason reason);

        CallCenterRejectReason Update(CallCenterRejectReason reason);

        List<CallCenterRejectReason> GetAll();

        CallCenterRejectReason Get(int id);
    }
}
