/*
 * Stores one CyvetixDocumentDetail against an integer transId, returning a bool.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Interfaces
{
    public interface ICyvetixDocumetDetailRepository
    {
        bool InsertDocumetDetail(CyvetixDocumentDetail cyvetixDocumentDetail, int transId); 
    }
}
