/*
 * Derives download locations for an application version: a per-version subfolder of the configured
 * download folder, a file name taken from the setup or script URL, and an extract folder named
 * after the setup file without its extension. It also maps custom file types to their configured
 * file names, with an empty string for any other type.
 */
using System.IO;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using Zennenex.POS.UpdateManager.Utilities;

namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    public static class DownloadHelper
    {
        public static string GetDownloadFolder(ApplicationVersionInfo version)
        {
            return string.Format(@"{0}\{1}", Consts.DownloadFolderPath, version.VersionNumber);
        }

        /// <summary>
        /// Takes the text after the last '/' of the chosen URL, e.g. ".../files/setup.zip" gives
        /// "setup.zip"; any file type other than SetupFile or Script leaves the URL empty and
        /// returns an empty string.
        /// </summary>
        public static string GetDownloadFileName(ApplicationVersionInfo version, UpdateFileType fileType)
        {
            var url = "";


            switch (fileType)
            {
                case UpdateFileType.SetupFile:
                    url = version.SetupFileUrl;
                    break;

                case UpdateFileType.Script:
                    url = version.ScriptFileUrl;
                    break;
            }

            var splittedUrl = url.Split('/');

            return splittedUrl[splittedUrl.Length - 1];
        }

        public static string GetExtracFolderPath(ApplicationVersionInfo version)
        {
            var filePath = Path.Combine(GetDownloadFolder(version), GetDownloadFileName(version, UpdateFileType.SetupFile));
            // Cuts at the last dot anywhere in the path, so the setup file name needs an
            // extension; otherwise a dot in the version folder is cut at instead, and Remove
            // throws if there is no dot at all.
            return filePath.Remove(filePath.LastIndexOf('.'));
        }

        internal static string GetCustomFileName(CustomFileTypes fileType)
        {
            switch (fileType)
            {
                case CustomFileTypes.CustomInvoice0:
                    return Consts.CustomInvoice0FileName;

                case CustomFileTypes.CustomInvoice1:
                    return Consts.CustomInvoice1FileName;

                case CustomFileTypes.CustomInvoice2:
                    return Consts.CustomInvoice2FileName;

                case CustomFileTypes.CustomOrder:
                    return Consts.CustomOrderFileName;

                case CustomFileTypes.CustomReservation:
                    return Consts.CustomReservationFileName;

                default:
                    return "";
            }
        }
    }
}
