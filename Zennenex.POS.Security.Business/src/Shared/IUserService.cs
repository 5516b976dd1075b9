/*
 * Entity service contract for users that adds a password reset and a checked password change
 * returning ChangePasswordResult.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Security.Business.Shared
{
    public interface IUserService : IEntityService<User>
    {
        void ResetPassword(int userId);

        ChangePasswordResult ChangePassword(int userId, string oldPassword, string newPassword);
    }
}
