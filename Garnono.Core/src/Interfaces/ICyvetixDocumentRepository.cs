/*
 * Stores one CyvetixDocument and returns an integer result.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Interfaces
{ 
   public interface ICyvetixDocumentRepository
    {
        int InsertDocument(CyvetixDocument cyvetixDocument);
    }
}
