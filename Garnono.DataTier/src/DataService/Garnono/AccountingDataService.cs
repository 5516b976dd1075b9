using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Garnono.DataTier.DataService.Garnono
{
    /// <summary>
    /// Account and floating-account lookups of one fiscal period; the filter matches anywhere in the
    /// name. Each role gets the same rows under its own type.
    /// </summary>
    public class AccountingDataService : BaseDataService
    {
        /// <summary>
        /// Id &gt; 0 leaves out ids of zero and below. An empty filter matches every row. The
        /// filter is a LIKE pattern, so % and _ in it act as wildcards.
        /// </summary>
        private const string GET_ACCOUNTS = @"
SELECT Id, Name, FullId, Level FROM dbo.__Account__
WHERE FPId = @FPID AND Id > 0 AND (@Filter = N'' OR Name LIKE CONCAT('%',@Filter,'%'))
";
        /// <summary>
        /// Same filter rules as accounts; only Id and Name are selected.
        /// </summary>
        private const string GET_FLOATING_ACCOUNTS = @"
SELECT Id, Name FROM dbo.__FloatAccount__
WHERE FPId = @FPID AND Id > 0 AND (@Filter = N'' OR Name LIKE CONCAT('%',@Filter,'%'))
";

        public List<Account> GetAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            // Reader indexes follow the SELECT column order. Only Level is checked for null, and a
            // null Level reads as 0.
            return Get(garnono, GET_ACCOUNTS, fp, filter, reader => new Account
            {
                Id = Convert.ToInt32(reader[0]),
                Name = reader[1].ToString(),
                code = reader[2].ToString(),
                level = reader[3] is DBNull ? 0 : Convert.ToInt32(reader[3])
            });
        }

        public List<SalesAccount> GetSalesAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            // Uses the full account query but reads only Id and Name from it.
            return Get<SalesAccount>(garnono, GET_ACCOUNTS, fp, filter);
        }

        public List<RevenueAccount> GetRevenueAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            return Get<RevenueAccount>(garnono, GET_ACCOUNTS, fp, filter);
        }

        public List<FloatingAccount> GetFloatingAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            return Get<FloatingAccount>(garnono, GET_FLOATING_ACCOUNTS, fp, filter);
        }

        public List<SalesFloatingAccount> GetSalesFloatingAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            return Get<SalesFloatingAccount>(garnono, GET_FLOATING_ACCOUNTS, fp, filter);
        }

        public List<CostCenterFloatingAccount> GetCostCenterFloatingAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            return Get<CostCenterFloatingAccount>(garnono, GET_FLOATING_ACCOUNTS, fp, filter);
        }

        public List<RevenueFloatingAccount> GetRevenueFloatingAccounts(string garnono, FiscalPeriod fp, string filter)
        {
            return Get<RevenueFloatingAccount>(garnono, GET_FLOATING_ACCOUNTS, fp, filter);
        }

        private List<T> Get<T>(string garnono, string query, FiscalPeriod fp, string filter) where T : EntityBase, new()
        {
            // Only the first two columns are read, so any query used here must start with Id,
            // Name.
            return Get(garnono, query, fp, filter, reader => new T { Id = Convert.ToInt32(reader[0]), Name = reader[1].ToString() });
        }

        private List<T> Get<T>(string garnono, string query, FiscalPeriod fp, string filter, Func<IDataReader, T> convertor)
        {
            // fp must not be null. A null filter becomes empty and matches all rows.
            return GetData(garnono, query, convertor,
                new KeyValuePair<string, object>("@FPID", fp.Id),
                new KeyValuePair<string, object>("@Filter", filter ?? ""));
        }
    }
}
