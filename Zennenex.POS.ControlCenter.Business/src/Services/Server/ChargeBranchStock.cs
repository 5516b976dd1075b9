/*
 * Pushes master data from the control center to a branch over WCF: inventories, menus, members,
 * regions, users, user groups and control center stock charges. Each public method builds a fresh
 * client for the given branch address and converts its lists to arrays, as the generated proxy
 * expects. It then makes one call and returns the branch's result unchanged. No state is shared
 * between calls.
 */
using System.Collections.Generic;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlerCenterClient.BranchStockUpdater;
using Zennenex.POS.Model.ControlCenter.DTO;
using Zennenex.POS.Model.ControlCenter.ViewModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using System.ServiceModel;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Security.DTO;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public class ChargeBranchStock : IChargeBranchStock
    {
        /// <summary>
        /// The branch is expected to listen on port 9000 at a fixed service path, and only the host
        /// part varies. iPAddress should therefore be a bare host or IP, without scheme or port.
        /// </summary>
        private BranchStockUpdaterServiceClient CreateClient(string iPAddress)
        {
            var endPointIp = string.Format("http://{0}:9000/ControlCenter/Client/BranchStockUpdaterService", iPAddress);

            // Send and receive timeouts are two minutes each. MaxReceivedMessageSize is raised to
            // int.MaxValue so that large replies are not rejected by the binding's default 64 KB
            // limit.
            var binding = new BasicHttpBinding()
            {
                SendTimeout = new System.TimeSpan(0, 2, 0),
                ReceiveTimeout = new System.TimeSpan(0, 2, 0),
                MaxReceivedMessageSize = int.MaxValue
            };
            var address = new EndpointAddress(endPointIp);
            return new BranchStockUpdaterServiceClient(binding, address);
        }

        /// <summary>
        /// Each method opens its own client; no client is kept between calls.
        /// </summary>
        public ChargeBranchEntityResult UpdateControlCenterChargeBranchStocks(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateControlCenterChargeBranchStocks(controlCenterChargeBranchStock);
        }

        /// <summary>
        /// All seven lists go in a single call, so the branch receives inventories together with
        /// the categories, items, units and formulas they refer to. A null list throws at ToArray
        /// before any request is sent.
        /// </summary>
        public ChargeBranchEntityResult UpdateInventories(List<InventoryDto> inventories, List<ItemCategoryDto> itemCategories, List<ItemDto> items, List<UnitDto> units, List<UnitRelationDto> unitRelations, List<WareFormulaDto> wareFormulas, List<DescriptionFormulaDto> descriptionFormulas, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateInventories(inventories.ToArray(), itemCategories.ToArray(), items.ToArray(), units.ToArray(), unitRelations.ToArray(), wareFormulas.ToArray(), descriptionFormulas.ToArray());
        }

        public ChargeBranchEntityResult UpdateMemberIntroductionMethods(List<MemberIntroductionMethodDto> introductionMethods, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateMemberIntroductionMethods(introductionMethods.ToArray());
        }

        public ChargeBranchEntityResult UpdateMemberKinds(List<MemberKindDto> memberKinds, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateMemberKinds(memberKinds.ToArray());
        }

        public ChargeBranchEntityResult UpdateMembers(List<MemberDto> memberDtos, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateMembers(memberDtos.ToArray());
        }

        /// <summary>
        /// Menus travel with their ware categories, wares, descriptions, containers, image contents
        /// and ware images in one call, so the branch gets a menu and everything it refers to
        /// together.
        /// </summary>
        public ChargeBranchEntityResult UpdateMenus(List<MenuDto> menus, List<WareCategoryDto> wareCategories, List<WareDto> wares, List<DescriptionDto> descriptions, List<WareCategoryDescriptionDto> wareCategoryDescriptions, List<WareDescriptionDto> wareDescriptions, List<MenuContainerDto> menuContainers, List<ImageContentDto> ImageContents, List<WareImageDto> WareImages, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateMenus(menus.ToArray(), wareCategories.ToArray(), wares.ToArray(), descriptions.ToArray(), wareCategoryDescriptions.ToArray(), wareDescriptions.ToArray(), menuContainers.ToArray(), ImageContents.ToArray(), WareImages.ToArray());
        }

        public ChargeBranchEntityResult UpdateRegions(List<RegionDto> regions, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateRegions(regions.ToArray());
        }

        /// <summary>
        /// Groups and their permissions are sent together in one call.
        /// </summary>
        public ChargeBranchEntityResult UpdateUserGroups(List<UserGroupDto> userGroups, List<UserGroupPermissionDto> groupPermissions, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateUserGroups(userGroups.ToArray(), groupPermissions.ToArray());
        }

        public ChargeBranchEntityResult UpdateUsers(List<UserDto> users, string iPAddress)
        {
            var client = CreateClient(iPAddress);
            return client.UpdateUsers(users.ToArray());
        }
    }
}
