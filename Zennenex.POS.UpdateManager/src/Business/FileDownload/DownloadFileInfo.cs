/*
 * Describes one download: source URL, target folder, target file name and file type, all set once
 * in the constructor, with the full target path joined from folder and name.
 */
using System;

namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    public class DownloadFileInfo
    {
        public DownloadFileInfo(string url, string destinationFolder, string destinationFileName, UpdateFileType fileType)
        {
            Url = url;
            DestinationFolder = destinationFolder;
            DestinationFileName = destinationFileName;
            FileType = fileType;
        }

        public string Url { get; private set; }
        public string DestinationFolder { get; private set; }
        public string DestinationFileName { get; private set; }
        public UpdateFileType FileType { get; private set; }

        /// <summary>
        /// Adds a backslash only when the folder lacks one, e.g. "C:\d" and "a.zip" give
        /// "C:\d\a.zip"; an empty folder gives "\a.zip".
        /// </summary>
        public string DestinationFullPath
        {
            get
            {
                var result = DestinationFolder;

                if (!result.EndsWith(@"\"))
                    result += @"\";

                result += DestinationFileName;

                return result;
            }
        }
    }
}
