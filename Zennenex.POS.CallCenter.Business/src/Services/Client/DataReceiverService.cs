/*
 * Fetches the reject-reason list from the call-center server's data provider and maps each item to
 * the local CallCenterRejectReason type. It only reads; saving the list is left to the caller.
 */
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.DataProvider;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Model.SettingController.EntityModels;
using System.Collections.Generic;
using System.ServiceModel;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.SettingController.Business.Shared;

namespace Zennenex.POS.CallCenter.Business.Services.Client
{
    class DataReceiverService : IDataReceiverService
    {
        #region Privates
        private GlobalSetting _globalSettings;
        #endregion

        #region Constructors
        public DataReceiverService()
        {
            _globalSettings = Controller.GetService<ISettingControllerService>().GlobalSettings;
        }
        #endregion

        #region Get
        public List<CallCenterRejectReason> GetRejectReasons()
        {
            var client = getClient();
            var rejectReasons = client.GetRejectReasons();
            var result = new List<CallCenterRejectReason>();
            // Mapping goes one item at a time, so the result keeps the server's order and count.
            foreach (var rejectReason in rejectReasons)
            {
                result.Add(AutoMapper.Mapper.Map<CallCenterRejectReason>(rejectReason));
            }
            return result;
        }
        #endregion

        #region Privates
        /// <summary>
        /// A new proxy is built on each call, using the server address from settings read once at
        /// construction.
        /// </summary>
        private DataProviderServiceClient getClient()
        {
            string serverAddress = string.Format("http://{0}:9000/CallCenter/Server/DataProviderService", _globalSettings.CallCenterServerAddress);
            var binding = new BasicHttpBinding();
            // Raised so that a large response is not rejected by the WCF default size limit.
            binding.MaxReceivedMessageSize = int.MaxValue;
            return new DataProviderServiceClient(binding, new EndpointAddress(serverAddress));
        }
        #endregion
    }
}
