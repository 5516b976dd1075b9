/*
 * Reads the invoice rows returned by the unsynced-factures queries on the given connection string
 * and turns them into ZennenexInvoice objects with their line items. One reader walks the rows in
 * order. It opens a new invoice whenever the ID in column 0 changes and appends a merchandise line
 * for every row. For each row, a second connection runs a further query keyed by column 17 and
 * appends one extra item per row it returns. An invoice therefore holds its merchandise lines
 * interleaved with those extra lines.
 */
using Garnono.Common;
using Garnono.Common.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;

namespace Garnono.DataTier.DataService.Garnono
{
    public class FactorDataService : BaseDataService
    {

        protected FactorDataService(string database, string tableName, params string[] columnNames) :
            base(database, tableName, columnNames)
        {
        }

        /// <summary>
        /// Same grouping as the Zennenex reader, but each line also carries merchandise code and
        /// ware, and extra service lines are appended per row.
        /// </summary>
        public static List<ZennenexInvoice> GetUnsyncedFactures(string zennenex, Branch branch)
        {
            List<ZennenexInvoice> result = new List<ZennenexInvoice>();

            using (Connection c = new Connection(zennenex))
            {
                SqlCommand cmd = null;
                // A null branch selects the query without a branch filter; otherwise the branch Id
                // is bound to @branch.
                if (branch == null)
                    cmd = c.GetCommand(Queries.GET_UNSYNCED_FACTURES_NO_BRANCH);
                else
                {
                    cmd = c.GetCommand(Queries.GET_UNSYNCED_FACTURES_BRANCH);
                    cmd.Parameters.AddWithValue("@branch", branch.Id);
                }

                SqlDataReader reader = cmd.ExecuteReader();

                ZennenexInvoice currentFacture = null;
                while (reader.Read())
                {
                    int id = Convert.ToInt32(reader[0]);

                    // Columns 1 to 10 are read only on the first row of each invoice, and later
                    // rows with the same ID just add items; a null branch column becomes BranchId
                    // 0.
                    if (currentFacture == null || currentFacture.ID != id)
                    {
                        currentFacture = new ZennenexInvoice
                        {
                            ID = id,
                            DiscountPercent = Convert.ToSingle(reader[1]),
                            TaxPercent = Convert.ToSingle(reader[2]),
                            ServicePrice = Convert.ToSingle(reader[3]),
                            DeliveryPrice = Convert.ToSingle(reader[4]),
                            Date = Convert.ToDateTime(reader[5]),
                            Description = reader[6].ToString(),
                            TotalPrice = Convert.ToSingle(reader[7]),
                            IsPayoff = Convert.ToBoolean(reader[8]),
                            IsDebit = Convert.ToBoolean(reader[9]),
                            BranchId = reader[10] == DBNull.Value ? 0 : Convert.ToInt32(reader[10]),
                        };


                        result.Add(currentFacture);

                    }


                    // The stored quantity is negated, so a row holding 3 gives an item Amount of
                    // -3, and the unit is fixed at 1. Columns 15 and 16 add the merchandise code
                    // and ware.
                    currentFacture.Items.Add(new ZennenexInvoiceItem(currentFacture)
                    {
                        MerchandiseID = Convert.ToInt32(reader[11]),
                        Amount = -Convert.ToSingle(reader[12]),
                        UnitID = 1,
                        UnitPrice = Convert.ToSingle(reader[13]),
                        Description = reader[14].ToString(),
                        MerchandiseCode = reader[15].ToString(),
                        WareId = Convert.ToInt32(reader[16])
                    });

                    // Extra lines come from a separate connection that is opened and closed once
                    // per reader row, so an invoice spread over four rows runs this query four
                    // times.
                    using (Connection conn = new Connection(zennenex))
                    {
                        SqlCommand command = conn.GetCommand(Queries.GET_DESCRIPTION);
                        command.Parameters.AddWithValue("@FactureContainerId", Convert.ToInt32(reader[17]));
                        SqlDataReader descreader = command.ExecuteReader();
                        while (descreader.Read())
                        {
                            // Each extra line has Amount 1 and an empty description, and takes its
                            // merchandise, price, ware and code from the query row.
                            currentFacture.Items.Add(new ZennenexInvoiceItem(currentFacture)
                            {
                                MerchandiseID = Convert.ToInt32(descreader[0]),
                                Amount = 1,
                                UnitID = 1,
                                UnitPrice = Convert.ToSingle(descreader[1]),
                                Description = "",
                                WareId = Convert.ToInt32(descreader[2]),
                                MerchandiseCode = descreader[3].ToString()
                            });

                        }
                    }

                }

            }

            return result;
        }
    }
}
