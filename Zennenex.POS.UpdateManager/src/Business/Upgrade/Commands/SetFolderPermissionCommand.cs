/*
 * Grants a logon an allow rule with the given file system rights on a folder and on each of its
 * ancestors up to a root folder. A folder whose ACL already names the logon is left alone; every
 * other folder gets a rule for that folder only, with no inheritance to children. The command ends
 * Skiped when no folder needed a change, Finished when any did, and Failed on any exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class SetFolderPermissionCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;

        public string RootFolderPath { get; set; }
        public string LeafFolderPath { get; set; }
        public string LogonName { get; set; }
        public FileSystemRights FileSystemRights { get; set; }

        /// <summary>
        /// Root and leaf are the same path, so only that one folder is handled.
        /// </summary>
        public SetFolderPermissionCommand(string folderPath, string logonName, FileSystemRights fileSystemRights)
            : this(folderPath, folderPath, logonName, fileSystemRights)
        { }

        public SetFolderPermissionCommand(string rootFolderPath, string leafFolderPath, string logonName, FileSystemRights fileSystemRights)
        {
            RootFolderPath = rootFolderPath;
            LeafFolderPath = leafFolderPath;
            LogonName = logonName;
            FileSystemRights = fileSystemRights;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            try
            {
                var folders = getAllFolders();

                // Stays true only while every folder already had a rule for the logon, and so
                // decides between Skiped and Finished.
                var exist = true;

                foreach (var folder in folders)
                {
                    var directorySecurity = Directory.GetAccessControl(folder);

                    var rules = directorySecurity.GetAccessRules(true, true, typeof(NTAccount));

                    var exists = false;

                    foreach (var rule in rules)
                    {
                        // Compares the identity with the upper-cased logon name using a
                        // case-sensitive Equals, so a rule matches only if its identity is exactly
                        // that upper-case text.
                        if (((AuthorizationRule)rule).IdentityReference.Value.Equals(LogonName.ToUpper()))
                        {
                            exists = true;
                        }
                    }

                    if (!exists)
                    {
                        directorySecurity.AddAccessRule(new FileSystemAccessRule(LogonName,
                                                                                 FileSystemRights,
                                                                                 InheritanceFlags.None,
                                                                                 PropagationFlags.NoPropagateInherit,
                                                                                 AccessControlType.Allow));

                        Directory.SetAccessControl(folder, directorySecurity);
                        exist = false;
                    }
                }

                if (exist)
                {
                    Status = CommandStatus.Skiped;
                }
                else
                {
                    Status = CommandStatus.Finished;
                }
            }
            catch (Exception e)
            {
                Exception = new UpdateManagerException("امکان اعمال مجوز دسترسی وجود ندارد.", "خطایی در هنگام اعمال مجوز دسترسی اتفاق افتاده است.", e);
                Status = CommandStatus.Failed;
            }
        }

        /// <summary>
        /// Walks from the leaf up through Parent, adding each full path, until one equals the root
        /// apart from case; leaf "C:\a\b\c" with root "C:\a" gives c, b and then a. If the root is
        /// never reached, Parent becomes null and the resulting exception ends the command Failed.
        /// </summary>
        private List<string> getAllFolders()
        {
            var result = new List<string>();

            var root = RootFolderPath.ToLower();

            var current = new DirectoryInfo(LeafFolderPath);

            result.Add(current.FullName);

            while (!current.FullName.ToLower().Equals(root))
            {
                current = current.Parent;
                result.Add(current.FullName);
            }

            return result;
        }
    }
}
