/*
 * Checks the license feature for the device's lock id and then requires permission id 950 for the
 * user. Either check fails by throwing, so the method never returns false.
 */
using System;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.DeviceBusiness;
using Zennenex.POS.NewBusiness.LockBusiness;
using Zennenex.POS.NewBusiness.PermissionBusiness;

namespace Zennenex.POS.NewBusiness.Android
{
    public class DigitalMenuSpecification : IDeviceSpecification
    {
        private readonly string LicenseFeatureName = "sWaiterClientCount";
        public bool IsSatisfied(ConnectedDevice device, int userId)
        {
            // If device is null, the whole expression is null, and a null id is passed to
            // CheckLicense.
            Controller.GetService<ILockService>().CheckLicense(device?.LockDeviceId.ToString(), LicenseFeatureName);
            if (!Controller.GetService<IPermissionService>().HasThisPermission(userId, 950))
                throw new Exception("کاربر مجوز استفاده از منو دیجیتال را ندارد.");

            return true;
        }
    }

}
