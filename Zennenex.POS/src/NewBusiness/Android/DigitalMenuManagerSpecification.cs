/*
 * Specification that accepts every device and user with no license or permission check.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.DeviceBusiness;
using Zennenex.POS.NewBusiness.LockBusiness;
using Zennenex.POS.NewBusiness.PermissionBusiness;

namespace Zennenex.POS.NewBusiness.Android
{
    public class DigitalMenuManagerSpecification : IDeviceSpecification
    {
        public bool IsSatisfied(ConnectedDevice device, int userId)
        {
            return true;
        }
    }
}
