/*
 * Renames a member's account from the member's id and name, then saves it through the account
 * service.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
namespace Zennenex.POS.BusinessLogic.MemberModule
{
    public class MemberService
    {
        public void UpdateRelatedMemberAccount(int accountId, string memberName, int memberId)
        {
            var accountService = Controller.GetService<IAccountService>();
            var account = accountService.GetSingle(a => a.Id == accountId);
            if (account != null)
            {
                var accountName = "مشترک کد " + memberId + " " + memberName;
                // Only the name is cut to 30 characters. If the built text is 37 characters long,
                // the last 7, which come from the member name, are dropped. The description on the
                // next line keeps the whole name.
                account.Name = accountName.Length > 30 ? accountName.Substring(0, 30) : accountName;
                account.Descriptions = "حساب مشترک کد " + memberId + " " + memberName;
                accountService.Edit(account);
            }
        }
    }
}
