/*
 * Device operations on top of the base service: lookup by MAC address and verification of a
 * connecting device.
 */
using System;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.DeviceBusiness
{
    public interface IDeviceService : IBaseService<ConnectedDevice>
    {
        ConnectedDevice GetByMacAddress(string macAddress);
        /// <summary>
        /// useMacAsIdentifier defaults to false.
        /// </summary>
        ConnectedDevice VerifyDevice(Guid identifier, string deviceId, DeviceCategoryEnum deviceCategory, string macAddress, string ipAddress, string deviceName, bool useMacAsIdentifier=false);
    }
}
