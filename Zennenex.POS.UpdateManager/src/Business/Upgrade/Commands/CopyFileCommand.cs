/*
 * Copies a single file to a destination path as an upgrade command, reporting Skiped, Finished or
 * Failed through Status.
 */
using System;
using System.IO;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CopyFileCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;

        public string SourceFileName { get; set; }
        public string DestinationFileName { get; set; }
        public bool OverrideFile { get; set; }

        /// <summary>
        /// Overwriting is on unless the caller passes false.
        /// </summary>
        public CopyFileCommand(string sourceFileName, string destinationFileName, bool overrideFile = true)
        {
            SourceFileName = sourceFileName;
            DestinationFileName = destinationFileName;
            OverrideFile = overrideFile;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            try
            {
                // A missing source is not an error: the command ends Skiped and copies nothing.
                if (!File.Exists(SourceFileName))
                {
                    Status = CommandStatus.Skiped;
                    return;
                }

                // With OverrideFile false, an existing destination makes File.Copy throw, and the
                // catch turns that into Failed.
                File.Copy(SourceFileName, DestinationFileName, OverrideFile);

                Status = CommandStatus.Finished;
            }
            catch (Exception e)
            {
                Exception = new UpdateManagerException("امکان کپی فایل وجود ندارد.", "خطایی در هنگام کپی فایل اتفاق افتاده است.", e);
                Status = CommandStatus.Failed;
            }
        }
    }
}
