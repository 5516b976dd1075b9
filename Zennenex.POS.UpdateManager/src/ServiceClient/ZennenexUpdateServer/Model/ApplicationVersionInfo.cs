/*
 * One application version as the update server describes it: display Version and numeric
 * VersionNumber, publish time, setup and script file URLs, and its change log. Flags tell whether
 * the custom invoice, order or reservation files changed.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public class ApplicationVersionInfo
    {
        public string Version { get; set; }
        public int VersionNumber { get; set; }
        public bool IsCustomInvoiceChanged { get; set; }
        public bool IsCustomOrderChanged { get; set; }
        public bool IsCustomReservationChanged { get; set; }
        public DateTime PublishDate { get; set; }
        public string SetupFileUrl { get; set; }
        public string ScriptFileUrl { get; set; }
        public virtual IEnumerable<ChangeLogItem> ChangeLogs { get; set; }
    }
}
