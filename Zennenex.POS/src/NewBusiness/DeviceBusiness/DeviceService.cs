/*
 * Finds or registers a connected device and gives each new device a lock id. VerifyDevice looks
 * for an existing record using a chain of keys and returns the first match unchanged. Only when
 * nothing matches does it take the next lock id for the device's category and save a new record
 * with a fresh Guid identifier. GetByMacAddress is a plain lookup by MAC address. Each call opens
 * and disposes its own unit of work.
 */
using System;
using Zennenex.POS.Data;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.NewBusiness.DeviceBusiness
{
    public class DeviceService : BaseService<ConnectedDevice>, IDeviceService
    {
        /// <summary>
        /// These are the starting lock ids for each category, used only when a category has no
        /// device with a lock id yet. Mobile and Tablet share the start value 1.
        /// </summary>
        private const int TABLET_START_LOCK_ID = 1;
        private const int PC_START_LOCK_ID = 1000;
        private const int DIGITAL_MENU_MANAGER_START_LOCK_ID = 2000;

        public ConnectedDevice GetByMacAddress(string macAddress)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                return uow.ConnectedDevice.GetDeviceByMacAddress(macAddress);
            }
        }

        public ConnectedDevice VerifyDevice(Guid identifier, string deviceId, DeviceCategoryEnum deviceCategory, string macAddress, string ipAddress, string deviceName, bool useMacAsIdentifier = false)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                ConnectedDevice device = null;

                // Lookups run in this order: the MAC address or the identifier first, then the
                // device id, then the device name. The MAC address wins when useMacAsIdentifier is
                // set, and an empty Guid skips the identifier lookup. Null or empty strings skip
                // their own step.
                if (useMacAsIdentifier)
                {
                    device = uow.ConnectedDevice.GetDeviceByMacAddress(macAddress);
                }
                else if (identifier != Guid.Empty)
                {
                    device = uow.ConnectedDevice.GetDeviceByIdentifier(identifier);
                }

                if (device == null && !string.IsNullOrEmpty(deviceId))
                {
                    device = uow.ConnectedDevice.GetDeviceByDeviceId(deviceId);
                }

                if (device == null && !string.IsNullOrEmpty(deviceName))
                {
                    device = uow.ConnectedDevice.GetDeviceByName(deviceName);
                }

                // A found device is returned as it is stored; the passed IP address, name and
                // category are not written back to it.
                if (device != null) return device;

                var lastLockDeviceId = uow.ConnectedDevice.GetLastDeviceLockId(((byte)deviceCategory));


                // Zero means no device of this category holds a lock id yet. A category other than
                // Web, Mobile, Tablet or MenuManager keeps the value 0.
                if (lastLockDeviceId == 0)
                {
                    if (deviceCategory == DeviceCategoryEnum.Web)
                    {
                        lastLockDeviceId = PC_START_LOCK_ID;
                    }
                    else if (deviceCategory == DeviceCategoryEnum.Mobile || deviceCategory == DeviceCategoryEnum.Tablet)
                    {
                        lastLockDeviceId = TABLET_START_LOCK_ID;
                    }
                    else if (deviceCategory == DeviceCategoryEnum.MenuManager)
                    {
                        lastLockDeviceId = DIGITAL_MENU_MANAGER_START_LOCK_ID;
                    }

                }
                else
                {
                    // For example, if the last Web device holds 1004, the new device gets 1005.
                    lastLockDeviceId++;
                }

                device = new ConnectedDevice()
                {
                    LockDeviceId = lastLockDeviceId,
                    DeviceCategory = (byte)deviceCategory,
                    DeviceId = deviceId,
                    Identifier = Guid.NewGuid(),
                    MacAddress = macAddress,
                    IpAddress = ipAddress,
                    DeviceName = deviceName
                };

                uow.ConnectedDevice.Add(device);
                uow.Save();
                return device;
            }
        }

    }
}
