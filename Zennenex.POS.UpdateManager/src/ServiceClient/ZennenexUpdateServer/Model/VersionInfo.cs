/*
 * Update-check result that CheckForUpdateResult inherits. The constructor gives each collection
 * and CurrentVersion a non-null value. Deserialization can still overwrite them with null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public class VersionInfo
    {
        public VersionInfo()
        {
            AvailableVersions = new List<ApplicationVersionInfo>();
            this.CurrentVersion = new ApplicationVersionInfo();
            RequiredCustomFiles = new List<CustomFileInfo>();
        }

        public UpdateStatusType UpdateStatus { get; set; }
        public ApplicationVersionInfo CurrentVersion { get; set; }
        public IEnumerable<ApplicationVersionInfo> AvailableVersions { get; set; }
        /// <summary>
        /// Returns the first available version, which is the latest only when the list is ordered
        /// newest first. It is null for an empty list.
        /// </summary>
        public ApplicationVersionInfo LatestVersion
        {
            get
            {
                return AvailableVersions.FirstOrDefault();
            }
        }
        public string MessageTitle { get; set; }
        public string MessageDescriptions { get; set; }
        public IEnumerable<CustomFileInfo> RequiredCustomFiles { get; set; }
    }
}
