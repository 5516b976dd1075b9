/*
 * Same shape as ICyvetixYearsRepository.GetAllYear, under a service name.
 */
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
    public interface ICyvetixYearsService
    {
        List<Year> GetAllYearInCyvetix();
    }
}
