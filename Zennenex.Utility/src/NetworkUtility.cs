/*
 * Network helpers: the machine's host name and one of its addresses from DNS, a shape check for
 * dotted IPv4 strings, and the public address as reported by an HTTP service.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace Zennenex.Utility
{
    public class NetworkUtility
    {
        #region Properties / Constants

        /// <summary>
        /// Service that answers with the caller's public address.
        /// </summary>
        public static string PublicIPAddressServiceUrl = "http://icanhazip.com";

        #endregion

        #region Setters / Getters

        #endregion

        #region Private Client Methods

        #endregion

        #region Public Client Methods

        /// <summary>
        /// Returns the last entry of the host's DNS address list, which may be IPv4 or IPv6
        /// depending on the order returned. An empty list gives an empty string.
        /// </summary>
        public static string LocalIPAddress()
        {
            string strHostName = string.Empty;
            string addr = string.Empty;

            strHostName = Dns.GetHostName();

            IPAddress[] adds = Dns.GetHostEntry(strHostName).AddressList;
            foreach (IPAddress address in adds)
            {
                addr = address.ToString();
            }

            return addr;
        }

        public static bool IsIpAddressValid(string ipAddress)
        {
            var regex = new Regex(@"^(?:[0-9]{1,3}\.){3}[0-9]{1,3}$");
            return regex.IsMatch(ipAddress);
        }

        /// <summary>
        /// The returned value is the result of Dns.GetHostName.
        /// </summary>
        public static string GetStationHostName()
        {
            string strHostName = string.Empty;
            strHostName = Dns.GetHostName();

            IPAddress[] adds = Dns.GetHostEntry(strHostName).AddressList;
            foreach (IPAddress address in adds)
            {
            }

            return strHostName;
        }


        public static string GetDeviceNetworkPublicIPAddress()
        {
            // Returns the response body exactly as sent, which may include a trailing newline.
            // Network failures surface as WebException.
            return new WebClient().DownloadString(PublicIPAddressServiceUrl);
        }
        #endregion
    }
}
