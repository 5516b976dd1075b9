/*
 * Starts usage logging off the caller's thread: the new thread resolves the log server address
 * into Settings and sends one usage record only if it filled that address on this run.
 */
using System.Threading;
using System.Net;

namespace Zennenex.POS.UXLog.Client.Business
{
    public class UXLogController : IUXLogController
    {
        private static UXLogController _instance;

        public static UXLogController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new UXLogController();

                return _instance;
            }
        }

        private UXLogController()
        {
        }

        /// <summary>
        /// Returns true only when the address was unset and has just been resolved, so once it is
        /// set, later Start calls send nothing; the first DNS result is used.
        /// </summary>
        private bool FetchServerAddress()
        {
            if (Settings.ServerIPAddress == null)
            {
                Settings.ServerIPAddress = Dns.GetHostAddresses(Settings.Address)[0];
                return true;
            }
            else
                return false;
        }

        public void Start()
        {
            Thread t_SendUsageRecord = new Thread(start);

            t_SendUsageRecord.Start();
        }

        private void start()
        {
            // DNS and send failures are discarded, so the background thread ends quietly.
            try
            {
                if (FetchServerAddress())
                {
                    UsageRecordController controller = new UsageRecordController();
                    controller.Send();
                }
            }
            catch
            { }
        }
    }
}
