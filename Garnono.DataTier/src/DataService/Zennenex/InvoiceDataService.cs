/*
 * Reads invoice rows from the database named by a connection string and groups them into
 * ZennenexInvoice objects, adding one line item per row. A single reader walks the result. Header
 * fields come from the first row of each invoice, and every row, the first included, adds an item.
 */
using Garnono.Common;
using Garnono.Common.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;

namespace Garnono.DataTier.DataService.Zennenex
{
    public class InvoiceDataService : BaseDataService
    {
        protected InvoiceDataService(string database, string tableName, params string[] columnNames) :
            base(database, tableName, columnNames)
        {
        }

        /// <summary>
        /// Reads unsynchronized invoices from the given connection, optionally limited to one
        /// branch, and returns one ZennenexInvoice per invoice with its line items attached.
        /// </summary>
        public static List<ZennenexInvoice> GetUnsyncedFactures(string zennenex, Branch branch)
        {
            List<ZennenexInvoice> result = new List<ZennenexInvoice>();

            using (Connection c = new Connection(zennenex))
            {
                SqlCommand cmd = null;
                // Without a branch the unfiltered query runs; with one, its Id is bound to
                // @branch.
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

                    // Grouping relies on the query returning rows ordered so that all lines of one
                    // invoice are adjacent. If rows of an invoice are split by another invoice,
                    // the same ID produces two separate ZennenexInvoice objects.
                    if (currentFacture == null || currentFacture.ID != id)
                    {
                        // Columns 1 to 10 hold the header. A null branch column becomes BranchId
                        // 0, so 0 is also what rows without a branch carry.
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

                        // The invoice is added to the result as soon as it is created, so items
                        // added on later rows still appear in the returned object.
                        result.Add(currentFacture);
                    }

                    // The quantity in column 12 is negated, so 3 becomes Amount -3. The unit is
                    // always 1, and columns 11, 13 and 14 supply merchandise, unit price and
                    // description.
                    currentFacture.Items.Add(new ZennenexInvoiceItem(currentFacture)
                    {
                        MerchandiseID = Convert.ToInt32(reader[11]),
                        Amount = -Convert.ToSingle(reader[12]),
                        UnitID = 1,
                        UnitPrice = Convert.ToSingle(reader[13]),
                        Description = reader[14].ToString()
                    });



                }
            }

            // Returns an empty list when the query yields no rows.
            return result;
        }
    }
}
