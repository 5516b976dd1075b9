/*
 * Looks up members for manual grouping by passing the search criteria and paging values straight
 * to IMemberService. Errors are logged and rethrown as an ApplicationException that carries only
 * the message, so the original type and stack trace do not reach the caller.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business
{
    using Member = Zennenex.POS.Model.Members.EntityModels.Member;
    public class ManualMember
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// Null bounds go to the service as null; index and take are its paging arguments.
        /// </summary>
        public static List<Member> SearchMembersWithCustomFilter(int? fromCode, int? toCode, string Mobile, string Name, DateTime? fromCreateMemberDate, DateTime? toCreateMemberDate, int index, int take)
        {
            try
            {
                return Controller.GetService<IMemberService>().SearchMembersWithCustomFilterAndPaging(fromCode, toCode, Mobile, Name, fromCreateMemberDate, toCreateMemberDate, index, take);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(ManualMember).FullName}", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
