/*
 * A rule that decides whether a device and user pass.
 */
using Zennenex.POS.Entity;

namespace Zennenex.POS.NewBusiness.DeviceBusiness
{
    public interface IDeviceSpecification
    {
        bool IsSatisfied(ConnectedDevice device, int userId);
    }
}
