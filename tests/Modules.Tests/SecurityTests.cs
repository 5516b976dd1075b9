using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business;
using Zennenex.POS.Security.Business.Services;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Security.Data.Shared;

namespace Modules.Tests
{
    public class SecurityTests
    {
        private class Users : MemoryRepository<User>, IUserRepository { }
        private class Grants : MemoryRepository<UserGroupPermission>, IUserGroupPermissionRepository { }

        [Fact]
        public void StartRegistersTheSecurityServiceThatRefusesEveryPermissionBeforeSignIn()
        {
            Modules.Start();

            var security = Controller.GetService<ISecurityService>();

            Assert.IsType<SecurityService>(security);
            // Resolving twice gives the same instance, so every caller shares the signed-in user.
            Assert.Same(security, Controller.GetService<ISecurityService>());
            Assert.Null(security.CurrentUser);
            // The infrastructure controller refuses permissions while no user is set.
            Assert.False(Zennenex.Infrastructure.Security.Controller.Instance.HasPermission(12));
        }

        [Fact]
        public void PermissionIsGrantedThroughTheCurrentUsersGroup()
        {
            var users = new Users();
            users.Rows.Add(new User { Id = 7, UserGroupId = 2 });
            var grants = new Grants();
            grants.Rows.Add(new UserGroupPermission { UserGroupId = 2, PermissionId = 12 });
            grants.Rows.Add(new UserGroupPermission { UserGroupId = 3, PermissionId = 30 });
            // Built over the in-memory lists, apart from the container.
            var security = new SecurityService(new UserService(users), new UserGroupPermissionService(grants));

            security.SetCurrentUser(7);

            // User 7 is in group 2, which holds 12. Permission 30 belongs to group 3 and is
            // granted only when group 3 is named.
            Assert.True(security.HasPermission(12));
            Assert.False(security.HasPermission(30));
            Assert.True(security.HasPermission(30, 3));
        }

        [Fact]
        public void PasswordChangesOnlyWithTheOldPassword()
        {
            var users = new Users();
            users.Rows.Add(new User { Id = 7, PasswordEncrypted = "" });
            IUserService service = new UserService(users);

            // With nothing stored, "x" is refused as the old password and the empty one is
            // accepted.
            Assert.Equal(ChangePasswordResult.OldPasswordIsWrong, service.ChangePassword(7, "x", "secret"));
            Assert.Equal(ChangePasswordResult.PasswordChanged, service.ChangePassword(7, "", "secret"));
            var stored = users.Rows[0].PasswordEncrypted;
            // The new password is not kept as typed.
            Assert.NotEqual("secret", stored);
            // Once changed, the old password given must be the new one.
            Assert.Equal(ChangePasswordResult.OldPasswordIsWrong, service.ChangePassword(7, "", "other"));
            Assert.Equal(ChangePasswordResult.PasswordChanged, service.ChangePassword(7, "secret", "other"));

            service.ResetPassword(7);
            // Reset empties the stored value, as it was before the first change.
            Assert.Equal("", users.Rows[0].PasswordEncrypted);
        }

        [Fact]
        public void SavingGrantsDeletesTheDroppedAndAddsTheNewOnes()
        {
            var grants = new Grants();
            grants.Rows.Add(new UserGroupPermission { UserGroupId = 2, PermissionId = 1 });
            grants.Rows.Add(new UserGroupPermission { UserGroupId = 2, PermissionId = 2 });

            // Save receives the whole wanted set for the group: 1 is deleted, 2 is kept and 3 is
            // added.
            new UserGroupPermissionService(grants).Save(new List<UserGroupPermission>
            {
                new UserGroupPermission { UserGroupId = 2, PermissionId = 2 },
                new UserGroupPermission { UserGroupId = 2, PermissionId = 3 },
            });

            Assert.Equal(new[] { 2, 3 }, grants.Rows.Select(g => g.PermissionId).OrderBy(i => i));
        }
    }
}
