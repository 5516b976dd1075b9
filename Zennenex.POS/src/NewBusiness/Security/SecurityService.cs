/*
 * Handles login and logout by combining the user, device, session and permission services resolved
 * from the container. Login checks the credentials and the account state before touching devices.
 * It then registers or finds the device, opens a fresh session, records the login, optionally
 * sends an SMS, and returns the user with the device, session and permissions. Each Logout
 * overload closes manual sessions through the session service: one finds them by credentials and
 * MAC address, the other by session token.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.NewBusiness.DeviceBusiness;
using Zennenex.POS.NewBusiness.PermissionBusiness;
using Zennenex.POS.NewBusiness.SessionBusiness;
using Zennenex.POS.NewBusiness.UserBusiness;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Globalization;
using Zennenex.POS.SettingController.Business.Services;
using System;

namespace Zennenex.POS.NewBusiness.Security
{
    public static class SecurityService
    {
        public static UserClass Login(Guid identifier, string deviceId, DeviceCategoryEnum deviceCategory, string macAddress, string ipAddress, string deviceName, string appNameAndVersion, string userName, string password, IDeviceSpecification specification, bool useMacAsIdentifier = false)
        {
            var deviceService = Controller.GetService<IDeviceService>();
            var sessionService = Controller.GetService<ISessionService>();
            var userService = Controller.GetService<IUserService>();
            var permissionService = Controller.GetService<IPermissionService>();

            // The plain password is passed through UserClass.GetIncome and compared with the
            // stored value. An unknown name and a wrong password raise the same error.
            var user = userService.GetUserByName(userName);
            if (user == null || user.USERS_PASSWORD_VC != UserClass.GetIncome(password))
            {
                throw new CustomException.InvalidUserException("نام کاربری یا رمز عبور نامعتبر است.");
            }

            if (user.USERS_ENABLE == false)
            {
                throw new Exception("این کاربر غیر فعال است.");
            }
            // A user without a group is rejected here, which lets the permission lookup at the end
            // read USER_GROUP_ID.Value.
            if (user.USER_GROUP_ID == null)
            {
                throw new Exception(Culture.Default.GetWord(1778));
            }

            // This runs only after the credential and account checks, so a failed login never
            // registers a new device.
            var device = deviceService.VerifyDevice(identifier, deviceId, deviceCategory, macAddress, ipAddress,
                deviceName, useMacAsIdentifier);

            if (device.Blocked)
            {
                throw new Exception("دستگاه مجوز ورود به نرم افزار را ندارد.");
            }
            
            // The specification check is optional and receives the device and the user id.
            if (specification != null)
            {
                specification.IsSatisfied(device, user.USERS_ID);
            }

            // Multiple sessions per user are not allowed here, so the session service closes the
            // user's earlier alive sessions before handing out this one.
            var session = sessionService.RequestSession(device.Id, user.USERS_ID, appNameAndVersion, false);
            userService.UpdateLoginInfo(session, user);
            // The SMS uses the server's date, not the local clock, both in the message text and as
            // the last argument to SendSMS.
            if (user.SendSMS == true)
            {
                var serverDT = Controller.GetService<Sales.Business.Shared.IFactureService>().GetServerDate();
                var text = " ورود به نرم افزار آلفا  در تاریخ "
                           + CurrentSettings.GetFullFormatDate(serverDT)
                           + " " + CurrentSettings.RestaurantName + " ";

                BusinessLogic.Console.SMS.SMSService.SendSMS(user.SMSMobile, (byte)1, "ورود به نرم افزار", text,
                        20000, serverDT);
            }
            return new UserClass()
            {
                Device = device,
                Session = session,
                User = user,
                PermissionList = permissionService.GetUserGroupPermission(session, user.USER_GROUP_ID.Value)
            };
        }

        public static void Logout(string macAddress, string userName, string password, bool killAllUserSession = false)
        {
            var userService = Controller.GetService<IUserService>();
            var deviceService = Controller.GetService<IDeviceService>();
            var sessionService = Controller.GetService<ISessionService>();

            // A wrong name or password makes this logout return without closing anything and
            // without an error.
            var user = userService.GetUserByNameAndPassword(userName, UserClass.GetIncome(password));
            if (user != null)
            {
                var device = deviceService.GetByMacAddress(macAddress);

                sessionService.CloseUserSession(user.USERS_ID, device.Id, SessionCloseTypeEnum.Manual, killAllUserSession);
            }
        }

        /// <summary>
        /// Closes the sessions tied to this session's token, or all sessions of its user when
        /// killAllUserSession is set.
        /// </summary>
        public static void Logout(POS.Entity.Session session, bool killAllUserSession = false)
        {
            var sessionService = Controller.GetService<ISessionService>();
            sessionService.CloseUserSession(session, SessionCloseTypeEnum.Manual, killAllUserSession);
        }
    }
}
