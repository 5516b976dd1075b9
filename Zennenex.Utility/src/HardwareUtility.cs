using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace Zennenex.Utility
{
    /// <summary>
    /// Full hardware identifiers of this device, read from WMI; where WMI is not available (as under
    /// Mono) the WMI-based values are empty.
    /// </summary>
    public class HardwareUtility
    {
        #region Private Client Methods

        private static string Query(string wmiClass, string property)
        {
            try
            {
                var values = new ManagementObjectSearcher("Select " + property + " From " + wmiClass).Get()
                    .Cast<ManagementObject>().Select(mo => (mo[property] ?? "").ToString().Trim());
                return string.Join(",", values);
            }
            catch (System.NotImplementedException)
            {
                return string.Empty;
            }
        }

        #endregion

        #region Public Client Methods

        public static string GetDeviceIdFull()
        {
            return Query("Win32_Processor", "ProcessorId");
        }

        public static string GetHDDIdFull()
        {
            return Query("Win32_DiskDrive", "SerialNumber");
        }

        public static string GetRAMIdFull()
        {
            return Query("Win32_PhysicalMemory", "SerialNumber");
        }

        public static string GetComputerType()
        {
            return Query("Win32_ComputerSystem", "PCSystemType");
        }

        /// <summary>
        /// MAC addresses of the network cards other than loopback, comma separated.
        /// </summary>
        public static string GetNetworkCardMacAddressIdFull()
        {
            return string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString()));
        }

        #endregion
    }
}
