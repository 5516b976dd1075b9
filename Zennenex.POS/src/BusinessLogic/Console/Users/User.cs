/*
 * Reads user data and the current user's group settings through the security services, resolving
 * each service per call. Every method logs a failure and rethrows it as an ApplicationException
 * with the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using log4net;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using UserDoEntity = Zennenex.POS.Model.Security.EntityModels.UserDo;

namespace Zennenex.POS.BusinessLogic.Console.Users
{
    public class User
    {
        public static string LogAppenderName = Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);

        public List<Model.Security.EntityModels.User> GetAll()
        {
            try
            {
                return Controller.GetService<IUserService>().GetAll();
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }

        public static string GetGroupName()
        {
            try
            {
                var service = Controller.GetService<ISecurityService>();
                // Both the current user and its group are checked. A missing user, or a user
                // without a group, yields the empty string rather than an exception.
                if (service.CurrentUser != null && service.CurrentUser.UserGroup != null)
                {
                    return service.CurrentUser.UserGroup.Name;
                }

                return "";
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }

        public int? GetViewReportsLimitDays()
        {
            try
            {
                var service = Controller.GetService<ISecurityService>();
                // With no current user or group the result is 0, not null. Null comes back only
                // when the group's own ViewReportsLimitDays is null.
                if (service.CurrentUser != null && service.CurrentUser.UserGroup != null)
                {
                    return service.CurrentUser.UserGroup.ViewReportsLimitDays;
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The filter expression is passed as it is to the activity service's GetMany, so what it
        /// matches is decided there.
        /// </summary>
        public static List<UserDoEntity> GetUserActivities(Expression<Func<UserDoEntity, bool>> filter)
        {
            try
            {
                return Controller.GetService<IUserDoService>().GetMany(filter);
            }
            catch (Exception ex)
            {
                Logger?.Error("WPF-BLL", ex);

                throw new ApplicationException(ex.Message);
            }
        }
    }
}
