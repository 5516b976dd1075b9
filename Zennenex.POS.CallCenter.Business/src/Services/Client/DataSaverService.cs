/*
 * Saves reject reasons into the local store, matching each one to an existing row by Id.
 */
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.Model.CallCenter;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Services.Client
{
    class DataSaverService : IDataSaverService
    {
        #region Privates
        private ICallCenterRejectReasonService _rejectReasonService;
        #endregion

        #region Constructors
        public DataSaverService(ICallCenterRejectReasonService rejectReasonService)
        {
            _rejectReasonService = rejectReasonService;
        }
        #endregion

        #region SaveRejectReasons
        /// <summary>
        /// Upsert per item: an Id not found locally is added, and one found is overwritten. A null
        /// list throws; an empty list changes nothing.
        /// </summary>
        public void SaveRejectReasons(List<CallCenterRejectReason> rejectReasons)
        {
            foreach (var item in rejectReasons)
            {
                var currentItem = _rejectReasonService.GetSingle(rr => rr.Id == item.Id);
                if (currentItem == null)
                    _rejectReasonService.Add(item);
                else
                    _rejectReasonService.Edit(item);
            }
        }
        #endregion
    }
}
