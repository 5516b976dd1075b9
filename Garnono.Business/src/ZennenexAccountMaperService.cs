/*
 * Manages account-mapper records through an injected repository and lists branches through a
 * BranchDataService. Only the add-or-update method has logic of its own; the other methods forward
 * their calls and return the results unchanged.
 */
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using System.Collections.Generic;
using System.Linq;
using Garnono.DataTier.DataService.Zennenex;

namespace Garnono.Business
{
    public class ZennenexAccountMaperService : IZennenexAccountMaperService
    {
        private BranchDataService _branchDataService;
        private ICyvetixAccountMaperRepository _cyvetixAccountMaperRepository;
        /// <summary>
        /// The argument named baseDataService is the one stored as the branch data service.
        /// </summary>
        public ZennenexAccountMaperService(BranchDataService baseDataService,ICyvetixAccountMaperRepository cyvetixAccountMaperRepository)
        {
            _branchDataService = baseDataService;
            _cyvetixAccountMaperRepository = cyvetixAccountMaperRepository;
        }

        public void AddOrUpdateCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper)
        {
            // An Id of 0 always means a new record, so it goes straight to Add. A nonzero Id is
            // looked up first, so Id 5 with no stored match is added rather than updated.
            if (cyvetixAccountMaper.Id != 0)
            {
                if (_cyvetixAccountMaperRepository.GetCyvetixAccountMaperById(cyvetixAccountMaper.Id) != null)
                    _cyvetixAccountMaperRepository.UpdateCyvetixAccountMaper(cyvetixAccountMaper);
                else
                    _cyvetixAccountMaperRepository.AddCyvetixAccountMaper(cyvetixAccountMaper);
            }
            else
                _cyvetixAccountMaperRepository.AddCyvetixAccountMaper(cyvetixAccountMaper);
        }

        public CyvetixAccountMaper GetAccountMaperByBranchId(int id)
        {
            return _cyvetixAccountMaperRepository.GetCyvetixAccountMaperByBranchId(id);
        }

        public CyvetixAccountMaper GetAccountMaperById(int id)
        {
            return _cyvetixAccountMaperRepository.GetCyvetixAccountMaperById(id);
        }

        public List<Branch> GetAllBranches()
        {
            // ToList turns the branches returned by GetBranches into a new List.
            return _branchDataService.GetBranches().ToList();
        }

        public List<CyvetixAccountMaper> GetAllCyvetixAccountMaper()
        {
            return _cyvetixAccountMaperRepository.GetAllCyvetixAccountMaper();
        }
    }
}
