/*
 * Declares data access for GroupMaster: listing and creating manual and smart groups, member and
 * ware group lists, update, an existence check by group id, and paged member ids.
 */
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Grouping.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Repository.IRepository
{
    public interface IGroupMasterRepository : IEntityRepository<GroupMaster>
    {
        #region Queries

        List<GroupMaster> GetManualGroups(int GroupType);
        List<GroupMaster> GetSmartGroups(int entityType, int groupType);
        bool ExistsGroupMasterIdByDiscountIdInFacture(int GroupMasterId);
        bool UpdateGroupMaster(GroupMaster entity);
        /// <summary>
        /// groupType is a params array, so callers may pass any number of type strings, including
        /// none.
        /// </summary>
        List<GroupMaster> GetAllGroupMaster(int entityType, params string[] groupType);

        int CreateManualGroup(GroupMaster entity);
        int CreateSmartGroup(GroupMaster entity);
        List<GroupMaster> GetMemberGroups();
        List<GroupMaster> GetWareGroups();
        

        #endregion Queries

        #region Commands

        /// <summary>
        /// Returns member ids rather than entities, one page at a time chosen by index and size.
        /// </summary>
        List<int> GetMembersIdGroupMaster(int GroupMasterId, int index, int size);
        #endregion Commands
    }
}
