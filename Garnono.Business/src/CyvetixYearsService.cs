/*
 * Exposes the year list from an injected years repository and returns the repository's List<Year>
 * without filtering or wrapping it.
 */
using System.Collections.Generic;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;

namespace Garnono.Business
{
    public class CyvetixYearsService : ICyvetixYearsService
    {
        private ICyvetixYearsRepository _cyvetixYearsRepository;
        public CyvetixYearsService(ICyvetixYearsRepository cyvetixYearsRepository)
        {
            _cyvetixYearsRepository = cyvetixYearsRepository;
        }

        public List<Year> GetAllYearInCyvetix()
        {
            return _cyvetixYearsRepository.GetAllYear();
        }
    }
}
