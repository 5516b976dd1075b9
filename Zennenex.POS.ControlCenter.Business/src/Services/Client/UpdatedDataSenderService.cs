/*
 * Forwards changed records from this node to a remote data-updater web service over a WCF basic
 * HTTP binding. Each public method reads the injected settings service's GlobalSettings and
 * returns Failed unless the control center is active, this node is a Client and client settings
 * have been received. Many methods then return Succeeded without sending anything when a settings
 * flag says the data is handled on the server side. Otherwise a fresh proxy is built for the given
 * IP address and the call is passed through with clientId and the entity, and the remote result is
 * returned. Remote errors are rethrown as a plain Exception, except for online orders, which are
 * logged and reported as Failed.
 */
using System;
using System.ServiceModel;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataUpdater;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.Utility;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    /// <summary>
    /// Stateless apart from the settings dependency: every method decides from the current
    /// GlobalSettings, sends at most one remote call, and returns the remote UpdatedEntityResult
    /// unchanged. Callers can tell a local refusal from a skip by the result: Failed means the node
    /// is not a configured control-center client, while Succeeded without a remote call means a
    /// settings flag made sending unnecessary.
    /// </summary>
    public class UpdatedDataSenderService : IUpdatedDataSenderService
    {
        #region Services

        /// <summary>
        /// Source of every gating flag; GlobalSettings is read through this service on each call
        /// rather than copied into this class.
        /// </summary>
        private readonly ISettingControllerService _settingControllerService;

        #endregion

        #region Constructor

        /// <summary>
        /// Nothing is read from the settings here, so settings that change after construction still
        /// apply to later calls.
        /// </summary>
        public UpdatedDataSenderService(ISettingControllerService settingController)
        {
            _settingControllerService = settingController;
        }

        #endregion

        #region UpdatedDataSenderService Members
        #region Leagcy Inventory

        /// <summary>
        /// Sends a changed ware to the server. Menu-related data (wares, ware categories,
        /// descriptions, menus) shares one skip rule, keyed on ControlCenterIsMenuDefinedOnServer.
        /// </summary>
        public UpdatedEntityResult UpdateWare(WareDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            // The three conditions must all hold: for example active = true, node type = Client
            // and settings received = false gives Failed before any network work, so a client that
            // has not yet received its settings never pushes data.
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            // When the target is the main server and that server already defines menus, sending is
            // pointless, so the method reports success without a call; with isMainServer = false
            // the flag is ignored and the data is sent.
            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsMenuDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                // A new proxy is created per call inside the try, so a bad address or connection
                // failure is caught by the handler below along with errors from the remote
                // operation.
                var client = getClient(ipAddress);
                return client.UpdateWare(clientId, entity);
            }
            catch (Exception ex)
            {
                // throwException raises a new Exception whose message holds the entity Id and the
                // full text of the original exception, so the caller receives an exception rather
                // than a Failed result; the original exception is kept only as text, not as an
                // InnerException.
                throwException(string.Format("Error on updateing data: Ware({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #region Base Information

        /// <summary>
        /// Same gate and main-server skip as UpdateWare, applied to ware categories.
        /// </summary>
        public UpdatedEntityResult UpdateWareCategory(WareCategoryDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsMenuDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                // The remote operation takes clientId first and the DTO second, the reverse of
                // this method's parameter order.
                return client.UpdateWareCategory(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: WareCategory({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed description; follows the same rules as UpdateWare, including the
        /// menu-on-server skip.
        /// </summary>
        public UpdatedEntityResult UpdateDescription(DescriptionDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsMenuDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateDescription(clientId, entity);
            }
            catch (Exception ex)
            {
                // Any failure, including a failure to build the proxy, is reported with the
                // description's Id in the message.
                throwException(string.Format("Error on updateing data: Description({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        #region Items

        /// <summary>
        /// Sends a changed menu; skipped with Succeeded when the target is the main server and
        /// menus are defined there.
        /// </summary>
        public UpdatedEntityResult UpdateMenu(MenuDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsMenuDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateMenu(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Menu({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Has no skip rule: once the node passes the client gate, the place is always sent.
        /// </summary>
        public UpdatedEntityResult UpdateGiveFoodPlace(GiveFoodPlaceDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateGiveFoodPlace(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: GiveFoodPlace({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed inventory. Inventories, item categories, items, units and unit relations
        /// share one skip rule based on two inventory flags.
        /// </summary>
        public UpdatedEntityResult UpdateInventory(InventoryDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            // Sending happens only when inventory is controlled at the server and is not defined
            // there. Example: controlled = true, defined = false sends; controlled = true, defined
            // = true returns Succeeded; controlled = false returns Succeeded whatever the second
            // flag is. isMainServer plays no part here.
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer && !_settingControllerService.GlobalSettings.ControlCenterIsInventoryDefinedOnServer))
                return UpdatedEntityResult.Succeeded();

            try
            {
                // The this. prefix changes nothing; it calls the same private factory as the other
                // methods.
                var client = this.getClient(ipAddress);
                return client.UpdateInventory(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Inventory({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed item category under the two-flag inventory rule described at
        /// UpdateInventory.
        /// </summary>
        public UpdatedEntityResult UpdateItemCategory(ItemCategoryDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!(_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer && !_settingControllerService.GlobalSettings.ControlCenterIsInventoryDefinedOnServer))
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = this.getClient(ipAddress);
                // The remote result is returned as is; this method adds no interpretation of it.
                return client.UpdateItemCategory(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: ItemCategory({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed item under the two-flag inventory rule.
        /// </summary>
        public UpdatedEntityResult UpdateItem(ItemDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!(_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer && !_settingControllerService.GlobalSettings.ControlCenterIsInventoryDefinedOnServer))
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = this.getClient(ipAddress);
                return client.UpdateItem(clientId, entity);
            }
            catch (Exception ex)
            {
                // The message names the entity kind and Id so a failed item can be told apart from
                // other entity kinds in logs.
                throwException(string.Format("Error on updateing data: Item({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed unit under the two-flag inventory rule.
        /// </summary>
        public UpdatedEntityResult UpdateUnit(UnitDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!(_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer && !_settingControllerService.GlobalSettings.ControlCenterIsInventoryDefinedOnServer))
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = this.getClient(ipAddress);
                return client.UpdateUnit(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Unit({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed unit relation under the two-flag inventory rule.
        /// </summary>
        public UpdatedEntityResult UpdateUnitRelation(UnitRelationDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!(_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer && !_settingControllerService.GlobalSettings.ControlCenterIsInventoryDefinedOnServer))
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = this.getClient(ipAddress);
                return client.UpdateUnitRelation(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: UnitRelation({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        #endregion
        #region Accounting

        /// <summary>
        /// Sends a changed account; besides the client gate there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateAccount(Model.Accounting.DTO.AccountDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateAccount(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Account({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }


        #endregion

        #region Security

        /// <summary>
        /// Sends a changed user with no skip rule, unlike user groups below.
        /// </summary>
        public UpdatedEntityResult UpdateUser(Model.Security.DTO.UserDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateUser(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: User({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed user group; skipped with Succeeded when the target is the main server
        /// and user groups are defined there.
        /// </summary>
        public UpdatedEntityResult UpdateUserGroup(Model.Security.DTO.UserGroupDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            // Uses ControlCenterIsUserGroupsDefinedOnServer, not the menu flag; each definable
            // kind has its own flag.
            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsUserGroupsDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateUserGroup(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: UserGroup({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        #region Sales

        /// <summary>
        /// Sends a changed sales invoice; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateFacture(Model.Sales.DTO.FactureDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateFacture(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Facture({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a previous-version record of a sales invoice; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateFacturePreviousVersion(Model.Sales.DTO.FacturePreviousVersionDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateFacturePreviousVersion(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: FacturePreviousVersion({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Sends a changed member; there is no skip rule, whereas member kinds and introduction
        /// methods below have one.
        /// </summary>
        public UpdatedEntityResult UpdateMember(Model.Members.DTO.MemberDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateMember(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Member({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed member kind; skipped with Succeeded when the target is the main server
        /// and member kinds are defined there.
        /// </summary>
        public UpdatedEntityResult UpdateMemberKind(Model.Members.DTO.MemberKindDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsMemberKindsDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateMemberKind(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: MemberKind({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed member introduction method; skipped with Succeeded when the target is
        /// the main server and those methods are defined there.
        /// </summary>
        public UpdatedEntityResult UpdateMemberIntroductionMethod(Model.Members.DTO.MemberIntroductionMethodDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsMemberIntroductionMethodsDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateMemberIntroductionMethod(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: MemberIntroductionMethod({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        #region Delivery

        /// <summary>
        /// Sends a changed region; skipped with Succeeded when the target is the main server and
        /// regions are defined there.
        /// </summary>
        public UpdatedEntityResult UpdateRegion(Model.Delivery.DTO.RegionDto entity, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (isMainServer && _settingControllerService.GlobalSettings.ControlCenterIsRegionsDefinedOnServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateRegion(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Region({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed driver; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateDriver(Model.Delivery.DTO.DriverDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateDriver(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: Driver({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed driver category; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateDriverCategory(Model.Delivery.DTO.DriverCategoryDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateDriverCategory(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: DriverCategory({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        /// <summary>
        /// Sends a changed bank POS record; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateBankPos(Model.Sales.DTO.BankPosDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateBankPos(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: BankPos({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a changed company card; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateCompanyCard(Model.Sales.DTO.CompanyCardDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateCompanyCard(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: CompanyCard({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }


        #region Membership

        /// <summary>
        /// Sends a changed discount group; there is no skip rule.
        /// </summary>
        public UpdatedEntityResult UpdateDiscountGroup(Model.Members.DTO.DiscountGroupDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateDiscountGroup(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: DiscountGroup({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        #region Purchase

        /// <summary>
        /// Sends a purchase invoice. The purchase and inventory-movement methods from here on share
        /// a one-flag rule: nothing is sent unless inventory is controlled at the server.
        /// </summary>
        public UpdatedEntityResult UpdatePurchaseFacture(PurchaseFactureDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            // Unlike the two-flag rule, ControlCenterIsInventoryDefinedOnServer is not checked
            // here: controlled = true sends even when inventory is also defined on the server.
            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdatePurchaseFacture(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: PurchaseFacture({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a purchase return invoice under the one-flag rule.
        /// </summary>
        public UpdatedEntityResult UpdateReturnPurchaseFacture(ReturnPurchaseFactureDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateReturnPurchaseFacture(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: ReturnPurchaseFacture({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends an exit assignment under the one-flag rule.
        /// </summary>
        public UpdatedEntityResult UpdateExitAssignment(ExitAssignmentDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateExitAssignment(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: ExitAssignment({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a cost invoice under the one-flag rule.
        /// </summary>
        public UpdatedEntityResult UpdateCostFacture(CostFactureDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateCostFacture(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: CostFacture({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a utilizable exit assignment under the one-flag rule.
        /// </summary>
        public UpdatedEntityResult UpdateUtilizableExitAssignment(UtilizableExitAssignmentDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateUtilizableExitAssignment(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: UtilizableExitAssignment({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends an inventory transaction under the one-flag rule; the DTO type comes from the
        /// BaseInventory model namespace, not the legacy inventory DTOs used elsewhere.
        /// </summary>
        public UpdatedEntityResult UpdateInventoryTransaction(Model.BaseInventory.DTO.InventoryTransactionDto entity, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateInventoryTransaction(clientId, entity);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on updateing data: InventoryTransaction({0}){1}{2}", entity.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Asks the server to delete an inventory transaction by id. It follows the same gates as
        /// the update, so a deletion is skipped with Succeeded when inventory is not controlled at
        /// the server.
        /// </summary>
        public UpdatedEntityResult DeleteInventoryTransaction(int transactionId, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                // The remote call takes clientId first and the transaction id second, the reverse
                // of this method's parameter order.
                return client.DeleteInventoryTransaction(clientId, transactionId);
            }
            catch (Exception ex)
            {
                // The message carries the transaction id, since there is no DTO to take an Id
                // from.
                throwException(string.Format("Error on Deleting Inventory Transaction({0}){1}{2}", transactionId, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a ware receipt under the one-flag rule.
        /// </summary>
        public UpdatedEntityResult UpdateWareReceipt(WareReceiptDto wareReceipt, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateWareReceipt(clientId, wareReceipt);
            }
            catch (Exception ex)
            {
                // The receipt's Id goes into the message.
                throwException(string.Format("Error on Updating Ware Receipt({0}){1}{2}", wareReceipt.Id, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Deletes a ware receipt by id on the server, gated like its update counterpart.
        /// </summary>
        public UpdatedEntityResult DeleteWareReceipt(int wareReceiptId, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                // Argument order is clientId then wareReceiptId.
                return client.DeleteWareReceipt(clientId, wareReceiptId);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on Deleting Ware Receipt({0}){1}{2}", wareReceiptId, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Sends a ware transaction under the one-flag rule.
        /// </summary>
        public UpdatedEntityResult UpdateWareTransaction(WareTransactionDto wareTransaction, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateWareTransaction(clientId, wareTransaction);
            }
            catch (Exception ex)
            {
                // Here the whole wareTransaction object is formatted into the message, so the text
                // shows that object's string form rather than an Id.
                throwException(string.Format("Error on Updating Ware Transaction({0}){1}{2}", wareTransaction, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        /// <summary>
        /// Deletes a ware transaction by id on the server, gated like its update counterpart.
        /// </summary>
        public UpdatedEntityResult DeleteWareTransaction(int wareTransactionId, string ipAddress, int clientId)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            if (!_settingControllerService.GlobalSettings.ControlCenterIsInventoryControlledAtServer)
                return UpdatedEntityResult.Succeeded();

            try
            {
                var client = getClient(ipAddress);
                // Argument order is clientId then wareTransactionId.
                return client.DeleteWareTransaction(clientId, wareTransactionId);
            }
            catch (Exception ex)
            {
                throwException(string.Format("Error on Deleting Ware Transaction({0}){1}{2}", wareTransactionId, Environment.NewLine, ex.ToString()));
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion

        /// <summary>
        /// Sends an online order after the client gate only; no settings flag skips it.
        /// </summary>
        public UpdatedEntityResult UpdateOnlineOrder(Model.Sales.DTO.OnlineOrderDto onlineOrderDto, string ipAddress, int clientId, bool isMainServer)
        {
            if (!(_settingControllerService.GlobalSettings.ControlCenterIsActive && _settingControllerService.GlobalSettings.ControlCenterNodeType == Model.SettingController.EntityModels.ClientServerNodeType.Client && _settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived))
                return UpdatedEntityResult.Failed();

            try
            {
                var client = getClient(ipAddress);
                return client.UpdateOnlineOrder(clientId, onlineOrderDto);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is written to the log with the current
                // method's metadata and returned as Failed, so callers do not see an exception for
                // online orders.
                Utility.LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                return UpdatedEntityResult.Failed();
            }
        }

        #endregion
        #region Help Methods

        /// <summary>
        /// Builds a new WCF proxy for one call, aimed at the data-updater path on the given host.
        /// Both send and receive timeouts are two minutes, and the receivable message size is
        /// raised to Int32.MaxValue so large replies are not rejected by the binding's size limit.
        /// </summary>
        private DataUpdaterServiceClient getClient(string ipAddress)
        {
            // The host is inserted by plain text replacement, so ipAddress goes into the URI as
            // given; a value that does not form a valid URI makes EndpointAddress throw, which
            // callers catch and rethrow through throwException.
            string dataUpdateEndpoint = "http://{ipAddress}:9000/ControlCenter/Server/DataUpdaterService";
            dataUpdateEndpoint = dataUpdateEndpoint.Replace("{ipAddress}", ipAddress);
            return new DataUpdaterServiceClient(
                new BasicHttpBinding()
                {
                    SendTimeout = new TimeSpan(0, 2, 0),
                    ReceiveTimeout = new TimeSpan(0, 2, 0),
                    MaxReceivedMessageSize = Int32.MaxValue
                },
                new EndpointAddress(dataUpdateEndpoint)
            );
        }

        /// <summary>
        /// Always throws and never returns; the callers rely on this to turn any remote or setup
        /// error into a generic Exception that carries a descriptive message.
        /// </summary>
        private void throwException(string exceptionMessage)
        {
            throw new Exception(exceptionMessage);
        }

        #endregion
    }
}
