/*
 * Lists all fiscal periods and marks the one that contains today's date as selected by default.
 * GetFiscalPeriods runs two commands on one Connection. The first is a scalar query that finds the
 * current period's Id. The second reads every period whose Id is above zero and compares each Id
 * to that first result.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace Garnono.DataTier.DataService.Garnono
{
    public static class FiscalPeriodDataService
    {
        /// <summary>
        /// StartDate is inclusive and EndDate is exclusive; if periods overlap, MAX picks the
        /// highest Id. The database name is joined in once, when the class is first used.
        /// </summary>
        private static string GET_CURRENT_FISCAL_PERIOD = @"
SELECT max(Id) FROM " + Connection.GarnonoDatabaseName + @".dbo.__FiscalPeriod__
WHERE @dt >= StartDate AND @dt < EndDate AND Id > 0
";
        private static string GET_ALL_FISCAL_PERIODS = @"
SELECT Id, Name, StartDate, EndDate FROM " + Connection.GarnonoDatabaseName + @".dbo.__FiscalPeriod__
WHERE Id > 0
";
        public static List<FiscalPeriod> GetFiscalPeriods(string garnono)
        {
            var items = new List<FiscalPeriod>();
            int currentFiscalPeriodId = 0;
            using (var con = new Connection(garnono))
            {                
                var commandP = con.GetCommand(GET_CURRENT_FISCAL_PERIOD);
                commandP.Parameters.AddWithValue("@dt", DateTime.Now.Date);
                var result = commandP.ExecuteScalar();
                // MAX over no matching rows yields one NULL, which arrives as DBNull. The code
                // then falls back to Id 1, so period 1 is flagged when no period covers today.
                currentFiscalPeriodId = result is DBNull ? 1 : Convert.ToInt32(result);

                var commandFP = con.GetCommand(GET_ALL_FISCAL_PERIODS);

                using (var reader = commandFP.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var fp = new FiscalPeriod
                        {
                            Id = Convert.ToInt32(reader[0]),
                            Name = reader[1].ToString(),
                            start = Convert.ToDateTime(reader[2]),
                            end = Convert.ToDateTime(reader[3])
                        };

                        fp.selectByDefault = (fp.Id == currentFiscalPeriodId);

                        items.Add(fp);
                    }
                }

                return items;
            }
        }
    }
}
