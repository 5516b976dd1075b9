/*
 * Lists the sales organizations of one fiscal period as `SalesCenter` objects holding an id and a
 * name.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Garnono.DataTier.DataService.Garnono
{
    public class SalesCenterDataService : BaseDataService
    {
        private const string GET_ORGANIZATIONS = @"
select id, name from dbo.__SleOrganization__
where FPId = @FPID
";
        public List<SalesCenter> GetSalesCenters(string garnono, FiscalPeriod fp)
        {
            return GetData(garnono, GET_ORGANIZATIONS,
    (IDataReader reader) => new SalesCenter { Id = Convert.ToInt32(reader[0]), Name = reader[1].ToString() }, new KeyValuePair<string, object>("@FPID", fp.Id));
        }
    }
}
