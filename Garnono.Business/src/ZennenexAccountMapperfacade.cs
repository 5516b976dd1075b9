/*
 * Puts account-mapper and fiscal-year lookups behind one interface. Each call is passed unchanged
 * to one of two injected services: year queries go to the years service, and mapper and branch
 * queries go to the account mapper service.
 */
using System.Collections.Generic;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;

namespace Garnono.Business
{
    public class ZennenexAccountMapperfacade : IZennenexAccountMapperfacade
    {
        ICyvetixYearsService _cyvetixYearsService;
        IZennenexAccountMaperService _zennenexAccountMaperService;

        /// <summary>
        /// Both services are stored as given, so a null argument only fails when a method that uses
        /// it is called.
        /// </summary>
        public ZennenexAccountMapperfacade(ICyvetixYearsService cyvetixYearsService,
            IZennenexAccountMaperService zennenexAccountMaperService)
        {
            _cyvetixYearsService = cyvetixYearsService;
            _zennenexAccountMaperService = zennenexAccountMaperService;
        }

        public void AddOrUpdateCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper)
        {
            _zennenexAccountMaperService.AddOrUpdateCyvetixAccountMaper(cyvetixAccountMaper);
        }

        public CyvetixAccountMaper GetAccountMaperByBranchId(int id)
        {
            return _zennenexAccountMaperService.GetAccountMaperByBranchId(id);
        }

        public CyvetixAccountMaper GetAccountMaperById(int id)
        {
            return _zennenexAccountMaperService.GetAccountMaperById(id);
        }

        /// <summary>
        /// These branches come from the account mapper service, not from ConfigService's branch
        /// list.
        /// </summary>
        public List<Branch> GetAllBranches()
        {
            return _zennenexAccountMaperService.GetAllBranches();
        }

        public List<CyvetixAccountMaper> GetAllCyvetixAccountMaper()
        {
            return _zennenexAccountMaperService.GetAllCyvetixAccountMaper();
        }

        public List<Year> GetAllYearInCyvetix()
        {
            return _cyvetixYearsService.GetAllYearInCyvetix();
        }
    }
}
