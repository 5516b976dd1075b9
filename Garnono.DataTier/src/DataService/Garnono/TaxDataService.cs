/*
 * Reads, for one fiscal period, each VAT profile's effective date and the v2/v1 ratio, returned as
 * TaxChargeRatio items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnono.Core.Models;
using Garnono.Core.Args;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace Garnono.DataTier.DataService.Garnono
{
    public class TaxDataService : BaseDataService
    {

        /// <summary>
        /// As a static field, this text is built once, on first use of the class. The database name
        /// from Connection.GarnonoDatabaseName is then fixed in the query, whatever garnono value
        /// GetChargeRatio receives.
        /// </summary>
        private static string GET_TAX_CHARGE_RATIO =
@"
select effdate, v2/v1 from " + Connection.GarnonoDatabaseName + @".dbo.__SleVatProfile__
where FPID = @FPID
";
        public List<TaxChargeRatio> GetChargeRatio(string garnono, FiscalPeriod fp)
        {
            // The ratio is computed by SQL Server, and Convert.ToSingle then narrows it to a
            // float.
            return base.GetData(
                garnono,
                GET_TAX_CHARGE_RATIO,
                reader => new TaxChargeRatio
                {
                    dt = Convert.ToDateTime(reader[0]),
                    ratio = Convert.ToSingle(reader[1])
                },
                new KeyValuePair<string, object>("@FPID", fp.Id)
                );
        }
    }
}
