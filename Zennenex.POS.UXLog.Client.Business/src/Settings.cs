/*
 * Static state shared by the logging classes: the server host name, its cached resolved address
 * and an enable flag.
 */
using System.Net;

namespace Zennenex.POS.UXLog.Client.Business
{
    public class Settings
    {
        public static string Address = "logserver.example";
        public static IPAddress ServerIPAddress;
        public static bool IsEnable = true;
    }
}
