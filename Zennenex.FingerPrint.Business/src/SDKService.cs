/*
 * Mirrors stored fingerprint records in a shared static collection: GetAllFingerPrints loads those
 * with a template, and SaveScannedFingerPrint inserts one and appends it. GetAllFingerPrints must
 * run first, since the collection is null until then.
 */
using Zennenex.POS.Model.Members.EntityModels;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Zennenex.FingerPrint.Business
{
    public class SDKService
    {
        public static ObservableCollection<POS.Model.Members.EntityModels.FingerPrint> FingerPrints { get; set; }
        public static POS.Model.Members.EntityModels.FingerPrint CurrentScannedFingerprint { get; set; }
        public void SaveScannedFingerPrint(POS.Model.Members.EntityModels.FingerPrint fingerPrint)
        {
            using (var fpContext = new Zennenex.POS.Members.Data.SqlServer.FingerPrintContext())
            {
                fpContext.FingerPrint.Add(fingerPrint);
                fpContext.SaveChanges();
                // Appended only after SaveChanges succeeds, so a failed save leaves the collection
                // unchanged.
                FingerPrints.Add(fingerPrint);
            }
        }
        public void GetAllFingerPrints()
        {
            using (var fpContext = new Zennenex.POS.Members.Data.SqlServer.FingerPrintContext())
            {
                // Assigns a new collection rather than refilling the old one, so holders of the
                // old instance miss the reload.
                FingerPrints = new ObservableCollection<POS.Model.Members.EntityModels.FingerPrint>(fpContext.FingerPrint
                    .Where(f => f.Template != null));
            }
        }


    }
}
