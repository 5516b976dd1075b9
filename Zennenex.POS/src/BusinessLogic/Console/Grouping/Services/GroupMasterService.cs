using log4net;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.BusinessLogic.Console.Grouping.Repository.IRepository;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;
using Zennenex.POS.Model.Grouping.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Services
{
    /// <summary>
    /// Hands each group call to the group repository; failures are logged and rethrown.
    /// </summary>
    public class GroupMasterService : GenericEntityService<GroupMaster, IGroupMasterRepository>, IGroupMasterService
    {
        /// <summary>
        /// The container supplies the repository; every method below forwards to it through
        /// _repository.
        /// </summary>
        public GroupMasterService(IGroupMasterRepository repository) : base(repository)
        {
        }

        #region LogAppender
        /// <summary>
        /// Logger is initialised from this field, and static initialisers run in textual order.
        /// Moving Logger above it would pass null to GetLogger.
        /// </summary>
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        #endregion

        /// <summary>
        /// Each method logs under a tag naming the method, then rethrows, so the log shows which
        /// call failed even when the caller handles the exception.
        /// </summary>
        public List<GroupMaster> GetManualGroups(int GroupType)
        {
            try
            {
                return _repository.GetManualGroups(GroupType);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.GetManualGroups", ex);
                throw ex;
            }
        }

        public bool ExistsGroupMasterIdByDiscountIdInFacture(int GroupMasterId)
        {
            try
            {
                return _repository.ExistsGroupMasterIdByDiscountIdInFacture(GroupMasterId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.ExistsGroupMasterIdByDiscountIdInFacture", ex);
                throw ex;
            }
        }

        public List<GroupMaster> GetSmartGroups(int entityType, int groupType)
        {
            try
            {
                return _repository.GetSmartGroups(entityType, groupType);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.GetSmartGroups", ex);
                throw ex;
            }
        }

        public bool UpdateGroupMaster(GroupMaster entity)
        {
            try
            {
                return _repository.UpdateGroupMaster(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.UpdateGroupMaster", ex);
                throw ex;
            }
        }

        /// <summary>
        /// groupType is forwarded as the same array, so a null or empty list reaches the repository
        /// unchanged.
        /// </summary>
        public List<GroupMaster> GetAllGroupMaster(int entityType, params string[] groupType)
        {
            try
            {
                return _repository.GetAllGroupMaster(entityType, groupType);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.GetAllGroupMaster", ex);
                throw ex;
            }
        }

        public List<GroupMaster> GetMemberGroups()
        {
            try
            {
                return _repository.GetMemberGroups();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.GetMemberGroups", ex);
                throw ex;
            }
        }

        public List<GroupMaster> GetWareGroups()
        {
            try
            {
                return _repository.GetWareGroups();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.GetWareGroups", ex);
                throw ex;
            }
        }

        public int CreateManualGroup(GroupMaster entity)
        {
            try
            {
                return _repository.CreateManualGroup(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.CreateManualGroup", ex);
                throw ex;
            }
        }

        public int CreateSmartGroup(GroupMaster entity)
        {
            try
            {
                return _repository.CreateSmartGroup(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.CreateSmartGroup", ex);
                throw ex;
            }
        }

        public List<int> GetMembersIdGroupMaster(int GroupMasterId, int index, int size)
        {
            try
            {
                return _repository.GetMembersIdGroupMaster(GroupMasterId, index, size);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Grouping.Services.GetMembersIdGroupMaster", ex);
                throw ex;
            }
        }
    }
}
