/*
 * Stores and reads branch-to-account mappings through stored procedures. ExceuteProcedure runs
 * each procedure, and CyvetixAccountMaperMap turns result tables into entities. Writes use
 * ExecuteNonQuery and turn a false result into an Exception carrying the error text. Reads use
 * Execute, whose failures reach the caller unchanged.
 */
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier.DataService.ExcetuteProcedure;
using Garnono.DataTier.DataService.Maper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garnono.DataTier.DataService.Garnono
{
    public class CyvetixAccountMaperRepository : ICyvetixAccountMaperRepository
    {
        /// <summary>
        /// Both helpers are created once in the constructor and reused by every call on this
        /// repository.
        /// </summary>
        CyvetixAccountMaperMap _maper;
        ExceuteProcedure prodecureHandler;
        public CyvetixAccountMaperRepository()
        {
            _maper = new CyvetixAccountMaperMap();
            prodecureHandler = new ExceuteProcedure();
        }


        /// <summary>
        /// Id is not sent; only BranchId, AccountId and SellAccountId go to the procedure. A null
        /// AccountId or SellAccountId is sent as DBNull.
        /// </summary>
        public void AddCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("@BranchId", cyvetixAccountMaper.BranchId);
            p.Add("@AccountId", cyvetixAccountMaper.AccountId);
            p.Add("@SellAccountId", cyvetixAccountMaper.SellAccountId);
            var res = prodecureHandler.ExecuteNonQuery("AddCyvetixAccountMaper", p);

            if (!res.Item1)
                throw new Exception(res.Item2);
        }

        /// <summary>
        /// When the procedure fails, Execute throws, so a failure is not an empty list.
        /// </summary>
        public List<CyvetixAccountMaper> GetAllCyvetixAccountMaper()
        {
           // A null dictionary produces the bare text "exec GetAllCyvetixAccountMaper".
           var res = prodecureHandler.Execute("GetAllCyvetixAccountMaper", null);
            return _maper.Map(res);
        }

        /// <summary>
        /// Returns the first mapping for the branch, or null when there is none.
        /// </summary>
        public CyvetixAccountMaper GetCyvetixAccountMaperByBranchId(int id)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // The branch id is sent to the procedure under the name @Id.
            p.Add("@Id", id);
            var res = prodecureHandler.Execute("GetCyvetixAccountMaperByBranchId", p);

            // Map reads every column it knows by name, so the procedure's result must contain all
            // of them, or Map throws.
            var list = _maper.Map(res);
            if (list.Count > 0)
            {
                // When several rows match, only the first row in result order is returned.
                return list.FirstOrDefault();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when the id is missing; a failed procedure throws.
        /// </summary>
        public CyvetixAccountMaper GetCyvetixAccountMaperById(int id)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("@Id", id);
            var res = prodecureHandler.Execute("GetCyvetixAccountMaperById", p);

            var list = _maper.Map(res);
            if (list.Count > 0)
            {
                // Only the first row is used if the procedure returns more than one.
                return list.FirstOrDefault();
            }
            else
            {
                return null;
            }
        }

        public void UpdateCyvetixAccountMaper(CyvetixAccountMaper cyvetixAccountMaper)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Id picks the row to change. All four fields are always sent, so a null string field
            // is written as DBNull.
            p.Add("@Id", cyvetixAccountMaper.Id);
            p.Add("@BranchId", cyvetixAccountMaper.BranchId);
            p.Add("@AccountId", cyvetixAccountMaper.AccountId);
            p.Add("@SellAccountId", cyvetixAccountMaper.SellAccountId);
            var res = prodecureHandler.ExecuteNonQuery("UpdateCyvetixAccountMaper", p);

            if (!res.Item1)
                throw new Exception(res.Item2);
        }
    }
}
