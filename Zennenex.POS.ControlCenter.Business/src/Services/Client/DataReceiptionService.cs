/*
 * Pulls configuration and master data (wares, menus, inventory, members, users, images and more)
 * from the single active main control-center server over WCF. The constructor looks up that server
 * record once and keeps it. Each public Get method then builds a new client through createClient,
 * which points at that server's IP address. The method calls the matching remote operation with
 * the server's ClientId and copies the result into a List. No client is shared between calls, so
 * the only state kept across calls is the main-server record.
 */
using Ninject;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataProvider;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.SettingController.Business.Shared;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using System.Transactions;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    /// <summary>
    /// این کلاس مسئولیت دریافت درخواست دریافت اطلاعات از 
    /// </summary>
    public class DataReceiptionService : IDataReceiptionService
    {
        #region +++   FIELDS   +++

        /// <summary>
        /// Settings controller injected through the constructor and stored for the lifetime of the
        /// service.
        /// </summary>
        private ISettingControllerService _settingController;
        /// <summary>
        /// Repository used in the constructor to find the main server among the stored
        /// control-center servers.
        /// </summary>
        private IControlCenterServerService _controlCenterServerService;
        /// <summary>
        /// Main-server record resolved once in the constructor; its IPAddress builds every endpoint
        /// and its ClientId is passed to every remote call.
        /// </summary>
        private ControlCenterServer _mainServer;

        #endregion


        #region +++   CTORS   +++
        
        /// <summary>
        /// constructor
        /// </summary>
        public DataReceiptionService(ISettingControllerService settingControllerService,
            IControlCenterServerService controlCenterServerService)
        {
            _settingController = settingControllerService;
            _controlCenterServerService = controlCenterServerService;
            // Single throws InvalidOperationException when no server, or more than one, is both
            // active and main, so the service cannot be built unless exactly one such record
            // exists. Later changes to that record are not seen by an existing instance.
            _mainServer = _controlCenterServerService.GetMany(c => c.IsActive == true && c.IsMainServer == true).Single();
        }
        #endregion


        #region +++   METHODS   +++
        
        /// <summary>
        /// این متد تنظیمات سرور اصلی را دریافت می کند
        /// </summary>
        public BranchSetting GetSetting()
        {
            var client = createClient();
            // GetValueOrDefault sends the default value of ClientId's underlying type when
            // ClientId is null, instead of throwing; the remote side then receives that default as
            // the client identity.
            return client.GetSetting(_mainServer.ClientId.GetValueOrDefault());
        }

        public List<WareCategoryDto> GetWareCategories()
        {
            var client = createClient();
            // ToList turns whatever collection the generated proxy returns into a new List,
            // matching the interface's return type; the remaining Get methods follow this same
            // pattern.
            return client.GetWareCategories(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<WareDto> GetWares()
        {
            var client = createClient();
            return client.GetWares(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<DescriptionDto> GetDescriptions()
        {
            var client = createClient();
            return client.GetDescriptions(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<WareCategoryDescriptionDto> GetWareCategoryDescriptions()
        {
            var client = createClient();
            return client.GetWareCategoryDescriptions(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<WareDescriptionDto> GetWareDescriptions()
        {
            var client = createClient();
            return client.GetWareDescriptions(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<MenuDto> GetMenus()
        {
            var client = createClient();
            // Like the other Get methods, any communication or timeout failure from the remote
            // call propagates to the caller as an exception, since nothing here catches it.
            return client.GetMenus(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<MenuContainerDto> GetMenuContainers()
        {
            var client = createClient();
            return client.GetMenuContainers(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<InventoryDto> GetInventories()
        {
            var client = createClient();
            return client.GetInventories(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<ItemCategoryDto> GetItemCategories()
        {
            var client = createClient();
            return client.GetItemCategories(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<ItemDto> GetItems()
        {
            var client = createClient();
            return client.GetItems(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<UnitDto> GetUnits()
        {
            var client = createClient();
            return client.GetUnits(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<UnitRelationDto> GetUnitRelations()
        {
            var client = createClient();
            return client.GetUnitRelations(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<WareFormulaDto> GetWareFormulas()
        {
            var client = createClient();
            return client.GetWareFormulas(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<DescriptionFormulaDto> GetDescriptionFormulas()
        {
            var client = createClient();
            return client.GetDescriptionFormulas(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<MemberIntroductionMethodDto> GetMemberIntroductionMethods()
        {
            var client = createClient();
            return client.GetMemberIntroductionMethods(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<MemberKindDto> GetMemberKinds()
        {
            var client = createClient();
            return client.GetMemberKinds(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<RegionDto> GetRegions()
        {
            var client = createClient();
            return client.GetRegions(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<UserGroupDto> GetUserGroups()
        {
            var client = createClient();
            return client.GetUserGroups(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }
        public List<UserGroupPermissionDto> GetUserGroupPersmissions()
        {
            var client = createClient();
            return client.GetUserGroupPersmissions(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }
        public List<UserDto> GetUsers()
        {
            var client = createClient();
            return client.GetUsers(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<ImageContentDto> GetImageContents()
        {
            var client = createClient();
            // Image content can be among the largest responses, which is where the raised
            // MaxReceivedMessageSize in createClient matters.
            return client.GetImageContents(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<WareImageDto> GetWareImages()
        {
            var client = createClient();
            return client.GetWareImages(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }

        public List<MemberDto> GetMembers()
        {
            var client = createClient();
            // The member list is fetched whole in one request, so its size is bounded only by the
            // binding limits and the two-minute receive timeout.
            return client.GetMembers(_mainServer.ClientId.GetValueOrDefault()).ToList();
        }


        #endregion


        #region +++   UTILITIES   +++

        /// <summary>
        /// این متد در دریافت اتصال به وب سرویس دریافت هماهنگ کننده از سرور مرکزی
        /// </summary>
        private DataProviderServiceClient createClient()
        {

            // The address always uses plain http, the fixed port 9000 and the fixed service path,
            // with only the host taken from the main server's IPAddress.
            string endpointAddress = string.Format("http://{0}:9000/ControlCenter/Server/DataProviderService", _mainServer.IPAddress);
            // A new BasicHttpBinding client is built on each call. The two-minute send and receive
            // timeouts allow for slow transfers. MaxReceivedMessageSize of int.MaxValue lifts the
            // default 65536-byte cap, which full data lists would otherwise exceed and cause the
            // reply to be rejected.
            return new DataProviderServiceClient(new BasicHttpBinding()
            {
                SendTimeout = new TimeSpan(0, 2, 0),
                ReceiveTimeout = new TimeSpan(0, 2, 0),
                MaxReceivedMessageSize = int.MaxValue
            }, new EndpointAddress(endpointAddress));

        }

        #endregion
    }
}
