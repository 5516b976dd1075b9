using System.Management;

namespace Zennenex.LicenseManager.Server.Utility
{
    class DeviceIdProvider
    {
        /// <summary>
        /// Uses the first processor's ProcessorId and returns its last 8 characters. It throws if
        /// no processor is found or the ID is shorter than 8.
        /// </summary>
        public static string GetDeviceId()
        {
            ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select ProcessorId From Win32_processor");
            ManagementObjectCollection mbsList = mbs.Get();
            string id = "";
            foreach (ManagementObject mo in mbsList)
            {
                id = mo["ProcessorId"].ToString();
                break;
            }
            return id.Substring(id.Length - 8, 8);
        }
    }
}
