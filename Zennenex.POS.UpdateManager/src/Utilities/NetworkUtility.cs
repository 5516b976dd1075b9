/*
 * Finds a local IPv4 address of an interface that is up. Wired Ethernet is tried first and Wi-Fi
 * is the fallback; an empty string means none was found.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Zennenex.POS.UpdateManager.Utilities
{
    public class NetworkUtility
    {
        public static string GetLocalIPv4()
        {
            string ip = GetLocalIPv4(NetworkInterfaceType.Ethernet);
            if (string.IsNullOrEmpty(ip))
            {
                ip = GetLocalIPv4(NetworkInterfaceType.Wireless80211);
            }
            return ip;
        }
        public static string GetLocalIPv4(NetworkInterfaceType type)
        {
            string output = "";
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Interfaces of other types, such as loopback, and interfaces that are down are
                // skipped.
                if (item.NetworkInterfaceType == type && item.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation ip in item.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // output is overwritten on each match, so the last IPv4 address of the
                            // last matching interface wins.
                            output = ip.Address.ToString();
                        }
                    }
                }
            }
            return output;
        }
    }
}
