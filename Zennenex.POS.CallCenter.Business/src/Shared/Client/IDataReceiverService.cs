/*
 * Contract for reading the current list of reject reasons.
 */
using Zennenex.POS.Model.CallCenter;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Shared.Client
{
    public interface IDataReceiverService
    {
        List<CallCenterRejectReason> GetRejectReasons();
    }
}
