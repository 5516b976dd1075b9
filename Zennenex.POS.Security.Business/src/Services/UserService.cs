/*
 * User entity service that adds password handling. ResetPassword blanks the stored ciphertext, and
 * ChangePassword checks the old password before storing the new one; both save the change with
 * Edit.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Security.Data.Shared;
using System;

namespace Zennenex.POS.Security.Business.Services
{
    public class UserService : GenericEntityService<User, IUserRepository>, IUserService
    {
        public UserService(IUserRepository repository) : base(repository)
        {

        }

        public void ResetPassword(int userId)
        {
            var user = _repository.GetSingle(u => u.Id == userId);
            if (user != null)
            {
                // An empty value marks a reset, and ChangePassword then accepts an empty old
                // password.
                user.PasswordEncrypted = "";
                _repository.Edit(user);
            }
        }

        public ChangePasswordResult ChangePassword(int userId, String oldPassword, String newPassword)
        {
            var user = _repository.GetSingle(u => u.Id == userId);
            if (user == null)
                return ChangePasswordResult.PasswordChanged;

            // Encrypt uses a fixed key and IV, so equal plaintexts give equal hex strings and the
            // stored value can be compared directly without decrypting.
            if ((user.PasswordEncrypted == Utilities.Encrypt(oldPassword, "<PWDKEY>")) || (user.PasswordEncrypted == "" && oldPassword == ""))
            {
                user.PasswordEncrypted = Utilities.Encrypt(newPassword, "<PWDKEY>");
                _repository.Edit(user);
                return ChangePasswordResult.PasswordChanged;
            }
            else
            {
                return ChangePasswordResult.OldPasswordIsWrong;
            }
        }
    }
}
