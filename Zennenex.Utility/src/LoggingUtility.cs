/*
 * Exposes an instance Log method that takes a message, a title and an application name.
 */
using System.Net.Mail;
using System.Management;
using System.ServiceProcess;

namespace Zennenex.Utility
{
    public class LoggingUtility
    {
        public void Log(string message, string title, string applicationName)
        {

        }
    }
}
