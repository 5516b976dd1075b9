/*
 * Outcome values that UserService.ChangePassword returns, stored as 0 and 1.
 */
namespace Zennenex.POS.Security.Business
{
    public enum ChangePasswordResult
    {
        OldPasswordIsWrong = 0,
        PasswordChanged = 1,
    }
}
