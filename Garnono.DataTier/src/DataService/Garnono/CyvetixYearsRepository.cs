/*
 * Reads every fiscal year by calling GetAllCyvetixYears with no parameters, and turns each result
 * row into a Year with CyvetixYearsMap.
 */
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier.DataService.ExcetuteProcedure;
using Garnono.DataTier.DataService.Maper;
using System.Collections.Generic;

namespace Garnono.DataTier.DataService.Garnono
{
   public class CyvetixYearsRepository:ICyvetixYearsRepository 
    {

        /// <summary>
        /// Both helpers are built once in the constructor and shared by all calls.
        /// </summary>
        CyvetixYearsMap _maper;
        ExceuteProcedure prodecureHandler;
        public CyvetixYearsRepository()
        {
            _maper = new CyvetixYearsMap();
            prodecureHandler = new ExceuteProcedure();
        }

        public List<Year> GetAllYear()
        {
            // When the procedure fails, Execute throws rather than giving an empty list.
            var res = prodecureHandler.Execute("GetAllCyvetixYears", null);
            return _maper.Map(res);
        }
    }
}
