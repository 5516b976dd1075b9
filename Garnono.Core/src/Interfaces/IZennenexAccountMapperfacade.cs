/*
 * Combines the IZennenexAccountMaperService members with the year list of ICyvetixYearsService
 * under one interface, using identical signatures.
 */
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
    public interface IZennenexAccountMapperfacade
    {
        List<Branch> GetAllBranches();
        CyvetixAccountMaper GetAccountMaperById(int id);
        CyvetixAccountMaper GetAccountMaperByBranchId(int id);
        List<CyvetixAccountMaper> GetAllCyvetixAccountMaper();
        void AddOrUpdateCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper);

        List<Year> GetAllYearInCyvetix();
    }
}
