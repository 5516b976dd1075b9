/*
 * Lists the stock rooms of one fiscal period as StockRoom items through BaseDataService.GetData.
 * The query, a row mapper and the @FPID parameter are passed to that helper.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Garnono.DataTier.DataService.Garnono
{
    public class StockRoomDataService : BaseDataService
    {
        /// <summary>
        /// Id &gt; 0 leaves out rows whose id is zero or negative.
        /// </summary>
        const string GET_STOCK_ROOMS = @"
SELECT Id,Name FROM dbo.__StockRoom__
WHERE FPID = @FPID AND Id > 0
";
        public List<StockRoom> GetStockRooms(string garnono, FiscalPeriod fp)
        {
            // A NULL Id makes Convert.ToInt32 throw. A NULL Name becomes an empty string.
            return base.GetData(
                garnono,
                GET_STOCK_ROOMS,
                reader => new StockRoom
                {
                    Id = Convert.ToInt32(reader[0]),
                    Name = reader[1].ToString()
                },
                new KeyValuePair<string, object>("@FPID", fp.Id)
                );
        }
    }
}
