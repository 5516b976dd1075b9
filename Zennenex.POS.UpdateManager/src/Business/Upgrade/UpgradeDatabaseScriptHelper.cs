/*
 * Collects SQL batches for a database upgrade by reading each downloaded version's script file and
 * splitting it on GO separator lines. The batches come back as one flat list, in the order the
 * scripts were read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Zennenex.POS.UpdateManager.Business.FileDownload;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;

namespace Zennenex.POS.UpdateManager.Business.Upgrade
{
    public class UpgradeDatabaseScriptHelper
    {



        public static List<string> GetCommands(VersionInfo versionInfo)
        {
            List<string> commands = new List<string>();
            // Versions are read in the reverse of their order in AvailableVersions, and each
            // script's batches are appended before the next version's.
            foreach (var version in versionInfo.AvailableVersions.Reverse())
            {
                var scriptPath = Path.Combine(DownloadHelper.GetDownloadFolder(version), DownloadHelper.GetDownloadFileName(version, UpdateFileType.Script));
                commands.AddRange(fetchCommands(scriptPath));
            }
            return commands;
        }

        private static List<string> fetchCommands(string scriptPath)
        {
            string scripts = File.ReadAllText(scriptPath, Encoding.UTF8);
            // The pattern matches GO at the start of any line, in any case and after any
            // whitespace, blank lines included. "CREATE a\nGO\nINSERT b" splits into "CREATE a\n"
            // and "\nINSERT b", and a script ending in GO adds a last piece of whitespace only.
            Regex regex = new Regex(@"^[\s]*go\b", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            return regex.Split(scripts).ToList();
        }
    }
}
