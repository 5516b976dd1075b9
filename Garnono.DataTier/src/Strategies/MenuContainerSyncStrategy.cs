/*
 * Reads unsynced menu containers and invoices from the Zennenex database and builds the INSERT
 * that records a food pairing. GetUnsyncedFoods runs a fixed query through the inherited GetData
 * and maps rows with ZennenexFood.Create. GetUnsyncedFactures reads invoice lines itself, groups
 * consecutive rows into ZennenexInvoice objects, and runs a second query per line to add extra
 * merchandise items. DoSyncFood only returns a script and does not run it. Every script gets the
 * database name from zennenexDb through string.Format placeholders.
 */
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
    /// Each call opens its own Connection on the database named by Connection.ZennenexDatabaseName,
    /// so the strategy holds no open connection between calls.
    /// </summary>
    public class MenuContainerSyncStrategy : BaseDataService, IFoodSyncStartegy
    {
        /// <summary>
        /// Read from Connection.ZennenexDatabaseName on every access, so a change to that value
        /// takes effect on the next call.
        /// </summary>
        private string zennenexDb => Connection.ZennenexDatabaseName;

        /// <summary>
        /// Values are written into the SQL text, not bound as parameters. For example, MenuId 5,
        /// WareId 9, no BranchId and garnonoId 42 give VALUES (5, 9, null, 42).
        /// </summary>
        public string DoSyncFood(ZennenexFood food, int garnonoId)
        {
            // A missing branch becomes the SQL literal null, so the column is stored as NULL
            // rather than 0.
            var branchIdQuery = (food.BranchId.HasValue) ? food.BranchId.Value.ToString() : "null";
            var script = string.Format(@"INSERT INTO {0}.dbo.GarnonoFood
                  ([MenuId]
                  ,[WareId]
                  ,[BranchId]
                  ,[GarnonoId])
            VALUES
                  ({1}
                  ,{2}
                  ,{3}
                  ,{4})",
                zennenexDb,
                food.MenuId,
                food.WareId,
                branchIdQuery,
                garnonoId);
            return script;
        }

        public List<ZennenexFood> GetUnsyncedFoods()
        {
            using (new Connection(zennenexDb))
            {
                try
                {
                    // The query takes no parameters, so no sqlparams are passed. A failure in the
                    // query or in ZennenexFood.Create is rethrown with code 21, and only the
                    // original message is carried over.
                    return GetData(zennenexDb, GetZennenexUnsyncedMenuContainersScript(), ZennenexFood.Create);
                }
                catch (Exception exception)
                {
                    throw new DorlelioException(21, "Sync Failed\n" + exception.Message);
                }
            }
        }

        public List<ZennenexInvoice> GetUnsyncedFactures(Branch branch, FactureSelectionOptions options)
        {
            // The branch decides which script variant is built and whether @branch is bound. A
            // null branch drops both branch conditions from the script.
            var ret = new List<ZennenexInvoice>();
            using (var connection = new Connection(zennenexDb))
            {
                SqlCommand command = null;
                if (branch == null)
                {
                    command = connection.GetCommand(GetUnsyncedFacturesScript(false, options));
                }
                else
                {
                    command = connection.GetCommand(GetUnsyncedFacturesScript(true, options));
                    command.Parameters.AddWithValue("@branch", branch.Id);
                }
                // The dates fill the {5} and {6} placeholders, which the script turns into these
                // parameter names, so options must not be null.
                command.Parameters.AddWithValue("@fromDate", options.FromDate);
                command.Parameters.AddWithValue("@toDate", options.ToDate);

                var reader = command.ExecuteReader();
                ZennenexInvoice invoice = null;
                while (reader.Read())
                {
                    // Uses BranchEntityId when it is present and falls back to FACTURE_Id
                    // otherwise.
                    int factureId = (reader["FactureId"] == DBNull.Value) ? Convert.ToInt32(reader["ControlCenterFactureId"]) : Convert.ToInt32(reader["FactureId"]);
                    // Rows for one invoice must arrive together, which the script's ORDER BY
                    // provides. A new invoice starts when there is none yet or the id changes. For
                    // example, rows with ids 7, 7 and 8 give two invoices, and the first one has
                    // two lines.
                    if (invoice == null || invoice.Id != factureId)
                    {
                        invoice = ZennenexInvoice.Create(reader);
                        ret.Add(invoice);
                    }

                    // Read before the line is added because the description query below needs it.
                    var factureContainerId = Convert.ToInt32(reader["FactureContainerId"]);
                    invoice.Items.Add(ZennenexInvoiceItem.Create(reader, invoice));

                    // A separate connection is opened because the outer reader is still open on
                    // the first connection. One is opened and disposed for each invoice line.
                    using (var c2 = new Connection(zennenexDb))
                    {
                        var cmd = c2.GetCommand(Queries.GET_DESCRIPTION);
                        cmd.Parameters.AddWithValue("@FactureContainerId", factureContainerId);
                        var r2 = cmd.ExecuteReader();

                        // Each row found for this container adds one more item to the same
                        // invoice, after the container's own line. It gets amount 1, unit 1 and
                        // zero discount and tax.
                        while (r2.Read())
                        {
                            //merchandise item
                            var merchandise = new ZennenexInvoiceItem(invoice)
                            {
                                MerchandiseId = Convert.ToInt32(r2["GarnonoId"]),
                                Amount = 1,
                                UnitID = 1,
                                UnitPrice = Convert.ToSingle(r2["UnitPrice"]),
                                Description = string.Empty,
                                MerchandiseCode = r2["ExternalAccountingId"].ToString(),
                                WareId = Convert.ToInt32(r2["WareId"]),
                                DiscountPrice = 0,
                                TaxPrice = 0
                            };
                            invoice.Items.Add(merchandise);
                        }
                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// Lists menu containers whose ware has no ItemId and no GarnonoFood row for the same ware,
        /// menu and branch. A null branch on either side is compared as 0, so branchless rows match
        /// each other.
        /// </summary>
        private string GetZennenexUnsyncedMenuContainersScript()
        {
            // The LEFT JOIN to branch menus yields one row per branch the menu belongs to. The
            // TOP(1) subquery is NULL either when no GarnonoFood row matches or when the matched
            // row's GarnonoId is NULL.
            const string script = @"
            --===================================================================
            --		get non-synced MenuContainer records
            --===================================================================
            --select every zennenex MenuContainer with no garnono pair
                SELECT MENU_CONTAINER_ID AS Id,
                    w.WARE_NAME_VC AS Name,
                    mc.GarnonoId,
                    w.WARE_ACTIVE_BL AS IsActive,
                    mc.WARE_PRICE_IN AS Price,
                    m.MENU_NAME_VC AS MenuName,
                    bm.BranchId AS BranchId,
                    b.name AS BranchName,
                    mc.MENU_ID AS MenuId,
                    mc.WARE_ID AS WareId,
                    wc.WARE_CATEGOR_NAME_VC AS WareCategoryName
                    	            FROM {0}.dbo.MENU_CONTAINER mc
                    	            LEFT JOIN {0}.dbo.WARE w ON w.WARE_ID = mc.WARE_ID
                                    LEFT JOIN {0}.dbo.WARE_CATEGORY wc ON wc.WARE_CATEGORY_ID = w.WARE_CATEGORY_ID
                                    INNER JOIN {0}.dbo.MENU m ON m.MENU_ID = mc.MENU_ID
                    				LEFT JOIN {0}.dbo.ControlCenterBranchMenus bm ON m.MENU_ID = bm.MenuId
                    				LEFT JOIN {0}.dbo.Branches b ON b.Id = bm.BranchId
                                    WHERE w.ItemId IS NULL
                    				AND (SELECT TOP(1) pmc.GarnonoId
										FROM {0}.dbo.GarnonoFood pmc
										WHERE pmc.WareId = mc.WARE_ID AND pmc.MenuId = mc.MENU_ID
											AND ISNULL(pmc.BranchId,0) = ISNULL(bm.BranchId,0) ) IS NULL;
            ";
            // Every {0} becomes the database name, so the tables are fully qualified.
            return string.Format(script, zennenexDb);
        }

        /// <summary>
        /// Lines come from factures whose accounting kind is not 1, that are not marked synced, and
        /// whose date falls within fromDate to toDate inclusive. Each line's GarnonoId comes from
        /// the GarnonoFood pairing when one exists, and otherwise from the ITEM linked to the ware.
        /// </summary>
        private string GetUnsyncedFacturesScript(bool hasBranch, FactureSelectionOptions filter)
        {
            var script = @"SELECT
            --facture
                f.BranchEntityId AS FactureId,
                f.FACTURE_Id AS ControlCenterFactureId,
                f.FACTURE_DAMPING_IN AS DiscountPercent,
                f.FACTURE_TAX_IN AS TaxPercent,
                f.FACTURE_TAX_PRICE_IN AS TotalTaxPrice,
                f.FACTURE_SERVICE_TAX_PRICE_IN AS ServicePrice,
                f.FACTURE_DELIVERY_PAYMENT_IN AS DeliveryPrice,
                f.DeliveryPaymentDiscountPrice as DeliveryDiscountPrice,
                f.DeliveryPaymentTaxPrice as DeliveryTaxPrice,
                f.FACTURE_TIMEDATE_DT AS Date,
                f.FACTURE_DESCRIPTION_VC AS Description,
                f.FACTURE_TOTAL_PRICE_IN AS TotalPrice,
                f.FACTURE_PAYOFF_BL AS IsPayoff,--tasvie
                f.FACTURE_DEBIT_BL AS IsDebit,--tasvie
                f.FACTURE_PRICE_ROUND_AMOUNT_IN AS RoundAmount,
                ISNULL(f.BranchId, 0) AS BranchId,
	            fc.FACTURE_CONTAINER_ID AS FactureContainerId,
                CASE WHEN pmc.garnonoId IS NOT NULL
					THEN pmc.garnonoId
					ELSE (SELECT GarnonoId FROM {0}.dbo.ITEM WHERE ITEM_ID = w.ItemId) END AS GarnonoId,
                fc.FACTURE_CONTAINER_WARE_QUANTITY_VC AS Amount,
                fc.FACTURE_CONTAINER_WARE_PRICE_IN AS UnitPrice,--unit price
                fc.FACTURE_CONTAINER_DESCRIPTION_VC AS Description,
                fc.TaxPrice,
                fc.DiscountPrice,
                ISNULL(w.ExternalAccountingId , 0) AS ExternalAccountingId,
                w.WARE_ID AS WareId,
                m.MEMBER_NAME_VC AS MemberName

                FROM  (
	            SELECT facture.* FROM {2}.dbo.FACTURE facture
				INNER JOIN {3}.dbo.MEMBER m ON m.MEMBER_ID = facture.MEMBER_ID
	            WHERE (FACTURE_ACCOUNTING_KIND_IN is null or FACTURE_ACCOUNTING_KIND_IN != 1)
		            AND (IsSynced IS NULL OR IsSynced = 0)
		            {4}
                    AND (FACTURE_TIMEDATE_DT >= {5} AND FACTURE_TIMEDATE_DT <= {6})
                    {7}
	            ) AS f
	            INNER JOIN {8}.dbo.FACTURE_CONTAINER fc on fc.FACTURE_ID = f.FACTURE_ID
	            INNER JOIN {9}.dbo.WARE w ON w.WARE_ID = fc.WARE_ID
                LEFT JOIN {10}.dbo.GarnonoFood pmc ON pmc.WareId = fc.WARE_ID AND pmc.MenuId = fc.MENU_ID {11}
                INNER JOIN {12}.dbo.MEMBER m ON m.MEMBER_ID = f.MEMBER_ID
            ORDER BY f.FACTURE_ID
            ";

            // Placeholders {4} and {11} are filled only when hasBranch is true. With a branch,
            // factures with a NULL BranchId still pass the filter. The {filter.MemberId} text is a
            // format argument, so it survives Format unchanged, and Replace then fills in the
            // number. For example, MemberId 12 yields "AND m.MEMBER_ID = 12".
            return string.Format(script,
                zennenexDb,
                zennenexDb,
                zennenexDb,
                zennenexDb,
                (hasBranch) ? "AND (facture.BranchId IS NULL OR @branch IS NULL OR facture.BranchId = @branch)" : "",
                "@fromDate", "@toDate",
                (filter.MemberId.HasValue) ? "AND m.MEMBER_ID = {filter.MemberId}" : "",
                zennenexDb,
                zennenexDb,
                zennenexDb,
                (hasBranch) ? "AND pmc.BranchId = f.BranchId" : "",
                zennenexDb)
                .Replace("{filter.MemberId}", (filter.MemberId.HasValue) ? filter.MemberId.Value.ToString() : "");
        }

    }

}
