/*
 * Bundles the document insert, detail insert and facture sync-flag calls that the three matching
 * repository interfaces declare.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Interfaces
{
    public interface ICyvetixDocumetAndDocumetDetailService
    {
        int InsertDocument(CyvetixDocument cyvetixDocument);

        bool InsertDocumetDetail(CyvetixDocumentDetail cyvetixDocumentDetail, int transId);

        bool SetFactureSync(int id);
    }
}
