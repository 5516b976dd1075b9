using Garnono.Core.Args;
using System.Collections.Generic;
using System.Data.SqlClient;
using Garnono.Core.Models;
using System;
using Garnono.Common;
using Garnono.DataTier.DataService;

namespace Garnono.DataTier.Strategies
{
    /// <summary>
    /// Foods are the wares themselves: a ware is paired with Garnono through WARE.GarnonoId, for
    /// every menu and branch at once.
    /// </summary>
    public class WareSyncStrategy : BaseDataService, IFoodSyncStartegy
    {
        private string zennenexDb => Connection.ZennenexDatabaseName;

        /// <summary>
        /// Builds (does not run) the UPDATE that stores the Garnono id on the ware.
        /// </summary>
        public string DoSyncFood(ZennenexFood food, int garnonoId)
        {
            // The result is a single statement. DorleLioi joins these statements line by line into
            // one Zennenex batch.
            return string.Format("UPDATE {0}.dbo.WARE SET GarnonoId = {1} WHERE WARE_ID = {2}", zennenexDb, garnonoId, food.WareId);
        }

        /// <summary>
        /// Wares that are not items and have no Garnono id yet.
        /// </summary>
        public List<ZennenexFood> GetUnsyncedFoods()
        {
            try
            {
                // ItemId IS NULL leaves out wares tied to an item, and GarnonoId IS NULL leaves
                // out wares already paired. A later run therefore finds only new wares. The LEFT
                // JOIN keeps wares without a category, whose WareCategoryName is then null.
                return GetData(zennenexDb, string.Format(@"
                SELECT w.WARE_ID AS Id, w.WARE_NAME_VC AS Name, w.GarnonoId, ISNULL(w.WARE_ACTIVE_BL, 0) AS IsActive,
                    ISNULL(w.WARE_PRICE_IN, 0) AS Price, NULL AS MenuName, NULL AS BranchId, NULL AS BranchName,
                    NULL AS MenuId, w.WARE_ID AS WareId, wc.WARE_CATEGOR_NAME_VC AS WareCategoryName
                FROM {0}.dbo.WARE w
                LEFT JOIN {0}.dbo.WARE_CATEGORY wc ON wc.WARE_CATEGORY_ID = w.WARE_CATEGORY_ID
                WHERE w.ItemId IS NULL AND w.GarnonoId IS NULL", zennenexDb), ZennenexFood.Create);
            }
            catch (Exception exception)
            {
                throw new DorlelioException((int)ExceptionCode.SyncFailed, "Sync Failed\n" + exception.Message);
            }
        }

        /// <summary>
        /// Same rows and grouping as the menu-container strategy; a line's Garnono id comes from its
        /// ware, or from the ware's item.
        /// </summary>
        public List<ZennenexInvoice> GetUnsyncedFactures(Branch branch, FactureSelectionOptions options)
        {
            var ret = new List<ZennenexInvoice>();
            using (var connection = new Connection(zennenexDb))
            {
                var command = connection.GetCommand(string.Format(@"SELECT
                f.BranchEntityId AS FactureId, f.FACTURE_Id AS ControlCenterFactureId,
                f.FACTURE_DAMPING_IN AS DiscountPercent, f.FACTURE_TAX_IN AS TaxPercent,
                f.FACTURE_TAX_PRICE_IN AS TotalTaxPrice, f.FACTURE_SERVICE_TAX_PRICE_IN AS ServicePrice,
                f.FACTURE_DELIVERY_PAYMENT_IN AS DeliveryPrice, f.DeliveryPaymentDiscountPrice AS DeliveryDiscountPrice,
                f.DeliveryPaymentTaxPrice AS DeliveryTaxPrice, f.FACTURE_TIMEDATE_DT AS Date,
                f.FACTURE_DESCRIPTION_VC AS Description, f.FACTURE_TOTAL_PRICE_IN AS TotalPrice,
                f.FACTURE_PAYOFF_BL AS IsPayoff, f.FACTURE_DEBIT_BL AS IsDebit,
                f.FACTURE_PRICE_ROUND_AMOUNT_IN AS RoundAmount, ISNULL(f.BranchId, 0) AS BranchId,
                fc.FACTURE_CONTAINER_ID AS FactureContainerId,
                ISNULL(w.GarnonoId, (SELECT GarnonoId FROM {0}.dbo.ITEM WHERE ITEM_ID = w.ItemId)) AS GarnonoId,
                fc.FACTURE_CONTAINER_WARE_QUANTITY_VC AS Amount, fc.FACTURE_CONTAINER_WARE_PRICE_IN AS UnitPrice,
                fc.FACTURE_CONTAINER_DESCRIPTION_VC AS Description, fc.TaxPrice, fc.DiscountPrice,
                ISNULL(w.ExternalAccountingId, 0) AS ExternalAccountingId, w.WARE_ID AS WareId, m.MEMBER_NAME_VC AS MemberName
            FROM {0}.dbo.FACTURE f
            INNER JOIN {0}.dbo.FACTURE_CONTAINER fc ON fc.FACTURE_ID = f.FACTURE_ID
            INNER JOIN {0}.dbo.WARE w ON w.WARE_ID = fc.WARE_ID
            INNER JOIN {0}.dbo.MEMBER m ON m.MEMBER_ID = f.MEMBER_ID
            WHERE (f.FACTURE_ACCOUNTING_KIND_IN IS NULL OR f.FACTURE_ACCOUNTING_KIND_IN != 1)
                AND (f.IsSynced IS NULL OR f.IsSynced = 0)
                AND (@branch IS NULL OR f.BranchId IS NULL OR f.BranchId = @branch)
                AND (@member IS NULL OR f.MEMBER_ID = @member)
                AND f.FACTURE_TIMEDATE_DT >= @fromDate AND f.FACTURE_TIMEDATE_DT <= @toDate
            ORDER BY f.FACTURE_ID", zennenexDb));
                // A null branch or member switches its filter off. Invoices with no branch match
                // every branch. Both date bounds are inclusive.
                command.Parameters.AddWithValue("@branch", (object)branch?.Id ?? DBNull.Value);
                command.Parameters.AddWithValue("@member", (object)options.MemberId ?? DBNull.Value);
                command.Parameters.AddWithValue("@fromDate", options.FromDate);
                command.Parameters.AddWithValue("@toDate", options.ToDate);

                var reader = command.ExecuteReader();
                // Rows are ordered by FACTURE_ID, so all lines of one invoice arrive together. A
                // change of id starts a new invoice.
                ZennenexInvoice invoice = null;
                while (reader.Read())
                {
                    // The id is BranchEntityId, or FACTURE_ID when BranchEntityId is null.
                    int factureId = (reader["FactureId"] == DBNull.Value) ? Convert.ToInt32(reader["ControlCenterFactureId"]) : Convert.ToInt32(reader["FactureId"]);
                    if (invoice == null || invoice.Id != factureId)
                    {
                        invoice = ZennenexInvoice.Create(reader);
                        ret.Add(invoice);
                    }
                    invoice.Items.Add(ZennenexInvoiceItem.Create(reader, invoice));

                    // A second connection is opened for each line, because the first connection's
                    // reader is still open.
                    using (var c2 = new Connection(zennenexDb))
                    {
                        var cmd = c2.GetCommand(Queries.GET_DESCRIPTION);
                        cmd.Parameters.AddWithValue("@FactureContainerId", Convert.ToInt32(reader["FactureContainerId"]));
                        var r2 = cmd.ExecuteReader();
                        while (r2.Read())
                        {
                            // Each description becomes its own item with amount 1 and unit 1, at
                            // its own unit price. It is added right after the line it belongs to.
                            invoice.Items.Add(new ZennenexInvoiceItem(invoice)
                            {
                                MerchandiseId = Convert.ToInt32(r2["GarnonoId"]),
                                Amount = 1,
                                UnitID = 1,
                                UnitPrice = Convert.ToSingle(r2["UnitPrice"]),
                                Description = string.Empty,
                                MerchandiseCode = r2["ExternalAccountingId"].ToString(),
                                WareId = Convert.ToInt32(r2["WareId"]),
                            });
                        }
                    }
                }
            }
            return ret;
        }
    }
}
