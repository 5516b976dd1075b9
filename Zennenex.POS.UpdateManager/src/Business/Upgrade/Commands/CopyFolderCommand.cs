/*
 * Copies a folder tree into a destination as an upgrade command, optionally emptying the
 * destination first. Execute checks the source, clears the destination's contents when asked, and
 * then copyFolder recreates the tree recursively, overwriting files that have the same name. Any
 * exception along the way becomes Failed with a wrapped error.
 */
using System;
using System.IO;
using System.Reflection;
using Zennenex.Utility.LogManager;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CopyFolderCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;

        public string SourceFolder { get; set; }
        public string DestinationFolder { get; set; }
        public bool DeleteDestinationFolderContents { get; set; }

        public CopyFolderCommand(string sourceFolder, string destinationFolder, bool deleteDestinationFolderContents = false)
        {
            SourceFolder = sourceFolder;
            DestinationFolder = destinationFolder;
            DeleteDestinationFolderContents = deleteDestinationFolderContents;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            try
            {
                var dir = new DirectoryInfo(SourceFolder);

                // A missing source fails without an inner exception, before anything in the
                // destination is touched.
                if (!dir.Exists)
                {
                    Exception = new UpdateManagerException("امکان کپی پوشه وجود ندارد.", "پوشه مبدا پیدا نشد.");
                    Status = CommandStatus.Failed;
                    return;
                }

                if (DeleteDestinationFolderContents)
                {
                    if (Directory.Exists(DestinationFolder))
                    {
                        deleteDirectory(DestinationFolder);
                    }
                }

                copyFolder(SourceFolder, DestinationFolder);

                Status = CommandStatus.Finished;
            }
            catch (Exception e)
            {
                Exception = new UpdateManagerException("امکان کپی پوشه وجود ندارد", "خطایی در هنگام کپی پوشه اتفاق افتاده است.", e);
                Status = CommandStatus.Failed;
            }
        }



        /// <summary>
        /// Empties the folder but keeps it. The read-only flag is cleared on top-level files and
        /// subfolders before each is deleted, and each subfolder is removed with all its contents
        /// by the recursive Directory.Delete.
        /// </summary>
        private void deleteDirectory(string destinationFolder)
        {
            string[] files = Directory.GetFiles(destinationFolder);
            string[] dirs = Directory.GetDirectories(destinationFolder);

            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);
                fi.Attributes = fi.Attributes & ~FileAttributes.ReadOnly;
                File.Delete(file);
            }

            foreach (string dir in dirs)
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                di.Attributes = di.Attributes & ~FileAttributes.ReadOnly;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Without DeleteDestinationFolderContents, any file in the destination that the source
        /// lacks is left in place.
        /// </summary>
        private void copyFolder(string source, string destination)
        {
            if (!Directory.Exists(destination))
            {
                try
                {
                    Directory.CreateDirectory(destination);
                }
                catch (Exception ex)
                {
                    // A failed folder creation is only logged; the copies that follow then fail,
                    // and Execute reports Failed.
                    Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                }
            }

            var dir = new DirectoryInfo(source);

            foreach (var fi in dir.GetFiles())
            {
                var file = Path.Combine(destination, fi.Name);
                fi.CopyTo(file, true);
            }

            foreach (var di in dir.GetDirectories())
            {
                var dir2 = Path.Combine(destination, di.Name);
                // Recurses with the subfolder's full path and a folder of the same name under the
                // destination, so the tree keeps its shape at any depth.
                copyFolder(di.FullName, dir2);
            }
        }
    }
}
