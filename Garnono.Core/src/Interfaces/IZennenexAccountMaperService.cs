/*
 * Account-mapper access plus the branch list, with add and update merged into one AddOrUpdate call
 * instead of the repository's separate methods.
 */
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
    public interface IZennenexAccountMaperService
    {
        List<Branch> GetAllBranches();
        CyvetixAccountMaper GetAccountMaperById(int id);
        CyvetixAccountMaper GetAccountMaperByBranchId(int id);
        List<CyvetixAccountMaper> GetAllCyvetixAccountMaper();
        void AddOrUpdateCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper);
    }
}
