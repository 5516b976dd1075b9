/*
 * Creates a folder, along with any missing parent folders, as an upgrade command; a folder that
 * already exists still ends Finished.
 */
using System;
using System.IO;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CreateFolderCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;

        public string FolderPath { get; set; }

        public CreateFolderCommand(string folderPath)
        {
            FolderPath = folderPath;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            try
            {
                if (!Directory.Exists(FolderPath))
                {
                    Directory.CreateDirectory(FolderPath);
                }

                Status = CommandStatus.Finished;
            }
            catch (Exception e)
            {
                // Failures such as an invalid path or denied access end the command Failed, with
                // the original exception wrapped.
                Exception = new UpdateManagerException("امکان ایجاد پوشه وجود ندارد.", "خطایی در هنگام ایجاد پوشه به وجود آمده است.", e);
                Status = CommandStatus.Failed;
            }
        }
    }
}
