using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.NewBusiness.Android;
using Zennenex.POS.NewBusiness.Security;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The cashier's sign-in: Zennenex.POS's SecurityService.Login for this PC; the server's refusal is shown
    /// above OK. The signed-in user becomes CurrentSettings.CurrentUser with his USERS row (the
    /// console reads UserData["USERS_ID"] and ["USER_GROUP_ID"]; UserLogIn writes the login token
    /// into it), and UserLogIn marks him logged in.
    /// </summary>
    public class SignInWindow : Window
    {
        private readonly TextBox userName = new TextBox();
        private readonly PasswordBox password = new PasswordBox();
        private readonly TextBlock refusal = new TextBlock { Foreground = Brushes.Red, TextWrapping = TextWrapping.Wrap };

        public SignInWindow()
        {
            Title = "LORVIRO";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // IsDefault lets Enter in either box trigger SignIn.
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (sender, e) => SignIn();
            var panel = new StackPanel { Width = 260, Margin = new Thickness(10) };
            panel.Children.Add(new Label { Content = "User name" });
            panel.Children.Add(userName);
            panel.Children.Add(new Label { Content = "Password" });
            panel.Children.Add(password);
            panel.Children.Add(refusal);
            panel.Children.Add(ok);
            Content = panel;
        }

        private void SignIn()
        {
            try
            {
                // Any exception from here on, whether Login refuses or the USERS query fails, ends
                // in the catch, and the window stays open with the message shown.
                var user = SecurityService.Login(Guid.Empty, Environment.MachineName, DeviceCategoryEnum.Pc,
                    HardwareUtility.GetNetworkCardMacAddressIdFull(), NetworkUtility.LocalIPAddress(), Environment.MachineName,
                    "Zennenex.POS.Console.View " + GetType().Assembly.GetName().Version, userName.Text, password.Password,
                    DeviceSpecificationSelector.GetSpecification(DeviceCategoryEnum.Pc));
                var users = new DataTable("USERS");
                using (var adapter = new SqlDataAdapter("SELECT * FROM USERS WHERE USERS_ID = @UserId", CurrentSettings.ConnectionString))
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@UserId", user.UserId);
                    adapter.Fill(users);
                }
                // Rows[0] throws when no USERS row has this id. In that case the login is shown as
                // a refusal and CurrentUser is never set.
                user.SetUserData(users.Rows[0]);
                CurrentSettings.CurrentUser = user;
                user.UserLogIn();
                // This is set last, so the window closes only after the row is loaded, CurrentUser
                // is set and UserLogIn has returned.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                refusal.Text = ex.Message;
            }
        }
    }
}
