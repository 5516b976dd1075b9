/*
 * Service counterpart to IGroupMasterRepository for GroupMaster, layered on the generic entity
 * service and declaring the same ten members with matching signatures.
 */
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Grouping.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices
{
    public interface IGroupMasterService : IEntityService<GroupMaster>
    {
        #region Queries

        List<GroupMaster> GetManualGroups(int GroupType);
        bool ExistsGroupMasterIdByDiscountIdInFacture(int GroupMasterId);
        /// <summary>
        /// Unlike GetManualGroups, smart groups are selected by entity type as well as group type.
        /// </summary>
        List<GroupMaster> GetSmartGroups(int entityType, int groupType);
        bool UpdateGroupMaster(GroupMaster entity);
        List<GroupMaster> GetAllGroupMaster(int entityType, params string[] groupType);
        List<GroupMaster> GetMemberGroups();
        List<GroupMaster> GetWareGroups();

        #endregion Queries


        #region Save

        int CreateManualGroup(GroupMaster entity);
        int CreateSmartGroup(GroupMaster entity);
        /// <summary>
        /// Returns a group's member ids page by page, with index and size choosing the page.
        /// </summary>
        List<int> GetMembersIdGroupMaster(int GroupMasterId, int index, int size);
        #endregion Save
    }
}
