/*
 * Pairs a custom file type with the path it is read from, and maps the type to a fixed file name
 * taken from Consts. CustomFileSender sends this name along with the uploaded bytes, so each type
 * reaches the server under its own name.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;

namespace Zennenex.POS.UpdateManager.Business.CustomFiles
{
    public class CustomFile
    {
        public CustomFileTypes FileType { get; set; }
        public string SourceFilePath { get; set; }
        public string FileName
        {
            get
            {
                switch (FileType)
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
                        // Any type with no case here gets an empty name, so a new CustomFileTypes
                        // member needs a case added here and in CustomFileHelper.
                        return "";
                }
            }
        }
    }
}
