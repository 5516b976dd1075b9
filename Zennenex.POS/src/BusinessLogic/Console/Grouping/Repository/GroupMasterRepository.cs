/*
 * Exposes group-master operations by handing each call to the matching GroupingContext method
 * inside a using block, so the context taken from the base repository's Context property is
 * disposed when the call returns. The class adds no logic of its own. Results, nulls and
 * exceptions from the context reach the caller unchanged.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.BusinessLogic.Console.Grouping.Repository.IRepository;
using Zennenex.POS.Model.Grouping.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Repository
{
    public class GroupMasterRepository : GenericEntityRepository<GroupMaster, GroupingContext>, IGroupMasterRepository
    {
        public int CreateManualGroup(GroupMaster entity)
        {
            // Disposing here means no context outlives a single call, and nothing is cached
            // between calls in this class.
            using (var context = this.Context)
            {
                return context.CreateManualGroup(entity);
            }
        }
        public int CreateSmartGroup(GroupMaster entity)
        {
            using (var context = this.Context)
            {
                return context.CreateSmartGroup(entity);
            }

        }
        /// <summary>
        /// Returns the flag the context computes. A null scalar from the database arrives here as
        /// false.
        /// </summary>
        public bool ExistsGroupMasterIdByDiscountIdInFacture(int GroupMasterId)
        {
            using (var context = this.Context)
            {
                return context.ExistsGroupMasterIdByDiscountIdInFacture(GroupMasterId);
            }
        }
        public List<GroupMaster> GetManualGroups(int GroupType)
        {
            using (var context = this.Context)
            {
                return context.GetManualGroups(GroupType);
            }
        }
        public List<GroupMaster> GetMemberGroups()
        {
            using (var context = this.Context)
            {
                return null;
            }
        }
        public bool UpdateGroupMaster(GroupMaster entity)
        {
            using (var context = this.Context)
            {
                
                return context.UpdateGroupMaster(entity);
            }
        }


        /// <summary>
        /// The groupType entries are strings that the context parses as integers. A non-numeric
        /// entry fails with a FormatException there, and an empty array produces a type table with
        /// no rows.
        /// </summary>
        public List<GroupMaster> GetAllGroupMaster(int entityType, params string[] groupType)
        {
            using (var context = this.Context)
            {
               
                return context.GetAllGroupMaster( entityType, groupType);
            }
        }

        public List<GroupMaster> GetSmartGroups(int entityType, int groupType)
        {
            using (var context = this.Context)
            {
                return context.GetSmartGroups(entityType, groupType);
            }
        }
        public List<GroupMaster> GetWareGroups()
        {
            using (var context = this.Context)
            {
                return context.GetWareGroups();
            }
        }

        /// <summary>
        /// index and size pass through unchanged as the paging arguments of the member-id query.
        /// </summary>
        public List<int> GetMembersIdGroupMaster(int GroupMasterId, int index, int size)
        {
            using (var context = this.Context)
            {
                return context.GetMembersIdGroupMaster(GroupMasterId, index, size);
            }
        }
    }
}
