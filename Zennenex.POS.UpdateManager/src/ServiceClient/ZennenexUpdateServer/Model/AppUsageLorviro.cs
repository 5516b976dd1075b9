/*
 * Describes the client installation inside CheckForUpdateInput: application, customer, database
 * connection string, machine, user, version and local address. Two flags say whether the custom
 * invoice and custom order files are in use.
 */
using System;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public class AppUsageLorviro
    {
        public string AppName { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string ConnectionString { get; set; }
        public string ComputerName { get; set; }
        public string Username { get; set; }
        public string Version { get; set; }
        public string LocalIpAddress { get; set; }

        public bool UsesCustomInvoice { get; set; }
        public bool UsesCustomOrder { get; set; }

    }
}
