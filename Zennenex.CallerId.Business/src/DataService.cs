using System;
using System.Collections.Generic;
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business
{
    /// <summary>
    /// What the service and the POS read from the caller-id tables: this machine's devices and the
    /// call history.
    /// </summary>
    public static class DataService
    {
        /// <summary>
        /// Receives status and configuration messages; with no subscriber they are dropped.
        /// </summary>
        public static event Action<string> LogEvent;

        private const string GET_DEVICES =
@"
SELECT Id, DeviceType, Port, LineCount, ComputerName
FROM dbo.CallerIdDevices
WHERE ComputerName = @computerName";

        public static List<DeviceInfo> GetDevices(string computerName)
        {
            string cfgError = Connection.LoadConnectionString();
            // A configuration error is only logged; the query below still runs.
            if (cfgError != "")
                LogEvent?.Invoke(cfgError);
            using (Connection conn = new Connection())
            {
                var cmd = conn.GetCommand(GET_DEVICES);
                cmd.Parameters.AddWithValue("@computerName", computerName);
                var devices = new List<DeviceInfo>();
                // Columns are read by position, so the column order in GET_DEVICES must stay as
                // written.
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        devices.Add(new DeviceInfo(Convert.ToInt32(dr[0]), (DeviceType)Convert.ToInt32(dr[1]), Convert.ToString(dr[2]), Convert.ToInt32(dr[3]), Convert.ToString(dr[4])));
                LogEvent?.Invoke(string.Format("{0} caller-id devices on {1}", devices.Count, computerName));
                return devices;
            }
        }

        /// <summary>
        /// Ordering by Id keeps the lines grouped by device and in device order.
        /// </summary>
        private const string GET_DEVICE_LINES = "SELECT Id, LineCount FROM dbo.CallerIdDevices ORDER BY Id";

        /// <summary>
        /// Every line of every caller-id device, numbered from 0 as the devices store them.
        /// </summary>
        public static List<LineEventArgs> GetActiveCallerIdLines()
        {
            using (Connection conn = new Connection())
            {
                var lines = new List<LineEventArgs>();
                using (var dr = conn.GetCommand(GET_DEVICE_LINES).ExecuteReader())
                    while (dr.Read())
                        for (int line = 0; line < Convert.ToInt32(dr[1]); line++)
                            lines.Add(new LineEventArgs(Convert.ToInt32(dr[0]), line));
                return lines;
            }
        }

        public static List<CallWithInvoiceInfo> GetAllInboundPhoneCallsWithInvoice(DateTime start, DateTime end, int index, int size)
        {
            return Queries.GetAllInboundPhoneCallsWithInvoice(start, end, index, size);
        }
    }
}
