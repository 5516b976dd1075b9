/*
 * Builds the full path where a custom file of a given type is expected on disk. It joins
 * Settings.MainAssemblyFolderPath with the same Consts file name that CustomFile.FileName returns,
 * so both switches must list the same types. Its result is suited to CustomFile.SourceFilePath.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;

namespace Zennenex.POS.UpdateManager.Business.CustomFiles
{
    public class CustomFileHelper
    {
        public static string GetCustomFileSourcePath(CustomFileTypes fileType)
        {
            switch (fileType)
            {
                case CustomFileTypes.CustomInvoice0:
                    return System.IO.Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomInvoice0FileName);
                case CustomFileTypes.CustomInvoice1:
                    return System.IO.Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomInvoice1FileName);
                case CustomFileTypes.CustomInvoice2:
                    return System.IO.Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomInvoice2FileName);
                case CustomFileTypes.CustomOrder:
                    return System.IO.Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomOrderFileName);
                case CustomFileTypes.CustomReservation:
                    return System.IO.Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomReservationFileName);
                default:
                    // An unlisted type yields an empty path, and reading it later fails with an
                    // argument error.
                    return "";
            }
        }
    }
}
