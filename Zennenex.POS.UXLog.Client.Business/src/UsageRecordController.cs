/*
 * Builds a usage record from customer settings, hardware and network details, and the entry
 * executable's name and version, then sends it through UXLogClient. UXLogController creates a
 * fresh instance for each send rather than using the lazily created static Instance.
 */
using System;
using Zennenex.POS.Model.UXLog.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.Utility;
using System.Reflection;

namespace Zennenex.POS.UXLog.Client.Business
{
    public class UsageRecordController : IUsageRecordController
    {
        private static UsageRecordController _instance;

        public static UsageRecordController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new UsageRecordController();

                return _instance;
            }
        }
        public UsageRecordController()
        {

        }

        /// <summary>
        /// Each call gathers every field afresh and makes one blocking service call; an exception
        /// from any lookup or from the send reaches the caller, and UXLogController swallows it.
        /// </summary>
        public void Send()
        {
            UsageRecord record = new UsageRecord();

            //Application Settings
            var settingControllerService = Controller.GetService<ISettingControllerService>();
            // Customer fields come from the settings service resolved through the dependency
            // container and are copied unchanged.
            record.CustomerAddress = settingControllerService.GlobalSettings.CustomerAddress;
            record.CustomerId = settingControllerService.GlobalSettings.CustomerId;
            record.CustomerName = settingControllerService.GlobalSettings.CustomerName;
            record.CustomerTel = settingControllerService.GlobalSettings.CustomerTel;
            record.DatabaseVersion = settingControllerService.GlobalSettings.DatabaseVersion;

            //Device HardWare Settings


            record.DeviceCPUInfo = HardwareUtility.GetDeviceIdFull();
            record.DeviceHDDInfo = HardwareUtility.GetHDDIdFull();
            record.DeviceNetworkLocalIPAddress = NetworkUtility.LocalIPAddress();
            record.DeviceNetworkMACAddress = HardwareUtility.GetNetworkCardMacAddressIdFull();
            record.DeviceNetworkPublicIPAddress = NetworkUtility.GetDeviceNetworkPublicIPAddress();
            record.DeviceRAMInfo = Zennenex.Utility.HardwareUtility.GetRAMIdFull();
            record.DeviceType = HardwareUtility.GetComputerType();


            //Executable file info & Version
            record.SoftwareName = Assembly.GetEntryAssembly().GetName().Name;
            // GetEntryAssembly gives the startup executable, so the name and version describe the
            // host application rather than this library.
            record.SoftwareVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            record.StationHostName = NetworkUtility.GetStationHostName();

            //send By WebService
            UXLogClient service = new UXLogClient();
            // The endpoint uses Settings.ServerIPAddress, which UXLogController fills before it
            // creates this controller.
            service.SaveUsageRecord(record);
        }
    }
}
