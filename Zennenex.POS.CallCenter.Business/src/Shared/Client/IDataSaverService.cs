/*
 * Contract for storing a whole list of reject reasons in one call.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Shared.Client
{
    public interface IDataSaverService
    {
        void SaveRejectReasons(List<CallCenterRejectReason> rejectReasons);
    }
}
