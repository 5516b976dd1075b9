/*
 * Maps a device category to the specification object that checks whether a device and user may
 * connect.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.NewBusiness.DeviceBusiness;

namespace Zennenex.POS.NewBusiness.Android
{
    public static class DeviceSpecificationSelector
    {
        public static IDeviceSpecification GetSpecification(DeviceCategoryEnum deviceCategory)
        {
            switch (deviceCategory)
            {
                case DeviceCategoryEnum.DigitalMenu:
                    return new DigitalMenuSpecification();
                case DeviceCategoryEnum.DigitalMenuManager:
                    return new DigitalMenuManagerSpecification();
                case DeviceCategoryEnum.NormalAndroid:
                    // NormalAndroid and any unlisted category both yield null, so callers must
                    // check for null before calling IsSatisfied.
                    return null;
                case DeviceCategoryEnum.Waiter:
                    return new WaiterSpecification();
                default:
                    return null;                    
            }
        }
    }
}
