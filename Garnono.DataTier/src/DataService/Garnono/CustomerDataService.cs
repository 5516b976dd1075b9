/*
 * Loads customers (Id, Name, AccId, FAccId) for a given garnono through the inherited GetData,
 * which takes a query, a reader-to-Customer mapping and named parameters. GetCustomers picks one
 * of two queries depending on whether a filter is given. Both queries skip rows whose Id is not
 * above zero, and both map columns by position in the order the SELECT lists them.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;


namespace Garnono.DataTier.DataService.Garnono
{
    public class CustomerDataService : BaseDataService
    {
        private const string GET_CUSTOMERS =
        @"
SELECT [Id],[Name],[AccId],[FAccId] FROM [dbo].__Customer__
WHERE Id > 0
";

        /// <summary>
        /// The filter is wrapped in % on both sides, so it matches anywhere in Name: "ab" matches
        /// both "Cab" and "Tabor". Any % or _ typed into the filter also acts as a LIKE wildcard.
        /// </summary>
        private const string GET_CUSTOMERS_WITH_FILTER =
       @"
SELECT [Id],[Name],[AccId],[FAccId] FROM [dbo].__Customer__
WHERE Id > 0 AND Name LIKE CONCAT('%',@Filter,'%')
";

        public List<Customer> GetCustomers(string garnono, FiscalPeriod fp, string filter)
        {
            // Both null and "" take the unfiltered query, so an empty filter returns every
            // customer rather than none.
            if (string.IsNullOrEmpty(filter))
            {
                var items = GetData(garnono, GET_CUSTOMERS,
                new Func<IDataReader, Customer>(
                    (reader) =>
                    {
                        return new Customer()
                        {
                            Id = Convert.ToInt32(reader[0]),
                            Name = reader[1].ToString(),                            
                            accFullId = reader[2].ToString(),
                            faccId = reader[3] is DBNull ? 0 : Convert.ToInt32(reader[3]),
                        };
                    })
                ,
                new KeyValuePair<string, object>("@FPID", fp.Id));

                return items;
            }

            else
            {
                var items = GetData(garnono, GET_CUSTOMERS_WITH_FILTER,
                new Func<IDataReader, Customer>(
                    (reader) =>
                    {
                        return new Customer()
                        {
                            Id = Convert.ToInt32(reader[0]),
                            Name = reader[1].ToString(),
                            accFullId = reader[2].ToString(),
                            faccId = reader[3] is DBNull ? 0 : Convert.ToInt32(reader[3]),
                        };
                    })
                ,
                new KeyValuePair<string, object>("@FPID", fp.Id),
                new KeyValuePair<string, object>("@Filter", filter));

                return items;
            }
        }
    }
}
