/*
 * Reads all Year records as a list.
 */
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
    public interface ICyvetixYearsRepository
    {
        List<Year> GetAllYear();
    }
}
