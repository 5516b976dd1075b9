/*
 * Checks the license feature for the device identifier and then requires permission id 949 for the
 * user. A missing permission throws, so the method never returns false.
 */
using System;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.DeviceBusiness;
using Zennenex.POS.NewBusiness.LockBusiness;
using Zennenex.POS.NewBusiness.PermissionBusiness;

namespace Zennenex.POS.NewBusiness.Android
{
    public class WaiterSpecification : IDeviceSpecification
    {
        private readonly string LicenseFeatureName = "sWaiterClientCount";
        public bool IsSatisfied(ConnectedDevice device, int userId)
        {
            // The license is checked against the device Identifier rather than the LockDeviceId
            // used for the digital menu.
            Controller.GetService<ILockService>().CheckLicense(device?.Identifier.ToString(), LicenseFeatureName);

            if (!Controller.GetService<IPermissionService>().HasThisPermission(userId, 949))
                throw new Exception("کاربر مجوز استفاده از سفارش گیر گارسون را ندارد");

            return true;
        }
    }
}
