/*
 * Storage contract for CyvetixAccountMaper records: list all, fetch one by id or by branch id, and
 * add or update separately.
 */
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
   public interface ICyvetixAccountMaperRepository
    {
        List<CyvetixAccountMaper> GetAllCyvetixAccountMaper();
        CyvetixAccountMaper GetCyvetixAccountMaperById(int id);
        /// <summary>
        /// Returns one record, not a list.
        /// </summary>
        CyvetixAccountMaper GetCyvetixAccountMaperByBranchId(int id);
        void UpdateCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper);
        void AddCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper);
    }
}
