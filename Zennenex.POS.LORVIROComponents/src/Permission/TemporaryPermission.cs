using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.SettingController.Business.Classes;

namespace Zennenex.POS.LORVIROComponents.Permission
{
    /// <summary>
    /// Lets a user who holds the missing permissions allow one action for the current user: the
    /// user signs in here with name and password, and the action is allowed when that user's group
    /// holds every one of the permissions.
    /// </summary>
    public static class TemporaryPermission
    {
        /// <summary>
        /// A cancelled dialog returns false without any lookup.
        /// </summary>
        public static bool CheckTemporaryPermissions(List<int> permissionIds)
        {
            string userName, password;
            if (!AskCredentials(out userName, out password))
                return false;
            return HasPermissions(userName, password, permissionIds);
        }

        /// <summary>
        /// This checks the user who signs in here, not the current user. The same call can be used
        /// without the dialog.
        /// </summary>
        public static bool HasPermissions(string userName, string password, List<int> permissionIds)
        {
            // PasswordEncrypted is matched against the typed password passed through
            // UserClass.GetIncome, so no plain text is compared.
            string passwordEncrypted = UserClass.GetIncome(password);
            var user = Controller.GetService<IUserService>()
                .GetSingle(u => u.Username == userName && u.PasswordEncrypted == passwordEncrypted);
            // Wrong credentials, a disabled user or a user without a group never grant anything.
            if (user == null || user.IsEnable == false || user.UserGroupId == null)
                return false;

            int userGroupId = user.UserGroupId.Value;
            var granted = Controller.GetService<IUserGroupPermissionService>()
                .GetMany(p => p.UserGroupId == userGroupId)
                .Select(p => p.PermissionId)
                .ToList();
            // Every id must be granted to the group, and duplicates do no harm. An empty list
            // returns true for any enabled user with a group.
            return permissionIds.All(granted.Contains);
        }

        private static bool AskCredentials(out string userName, out string password)
        {
            using (var form = new Form { Text = "مجوز موقت", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(260, 120), MinimizeBox = false, MaximizeBox = false, RightToLeft = RightToLeft.Yes })
            {
                var txtUserName = new TextBox { Location = new Point(10, 10), Width = 240 };
                var txtPassword = new TextBox { Location = new Point(10, 45), Width = 240, UseSystemPasswordChar = true };
                var btnOk = new Button { Text = "تایید", DialogResult = DialogResult.OK, Location = new Point(10, 80) };
                var btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(175, 80) };
                form.Controls.AddRange(new Control[] { txtUserName, txtPassword, btnOk, btnCancel });
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;

                // The text boxes are read before the using block disposes the form.
                bool ok = form.ShowDialog() == DialogResult.OK;
                userName = txtUserName.Text;
                password = txtPassword.Text;
                return ok;
            }
        }
    }
}
