using Garnono.Common;
using Garnono.Core.Args;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.Core.Utility;
using Garnono.DataTier.DataService.Garnono;
using Garnono.DataTier.Strategies;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Garnono.DataTier.DataService
{
    /// <summary>
    /// The link between one Zennenex database and one Garnono database and fiscal period: syncs the
    /// foods as Garnono merchandises and sends invoices as Garnono sale documents.
    /// </summary>
    public class ZennenexGarnonoDataService : BaseDataService
    {
        /// <summary>
        /// Document kind of a sale in __MasterMIO__ (item requests are 30).
        /// </summary>
        public const short SALE_MTYPE = 1;

        /// <summary>
        /// This is the Zennenex database name. The Garnono side is set later through SetupLink.
        /// </summary>
        private readonly string _zennenex;
        private readonly IConfigService _configService;
        private string _garnono;
        private int _fpId;

        public ZennenexGarnonoDataService(string zennenex, IConfigService configService)
        {
            _zennenex = zennenex;
            _configService = configService;
        }

        /// <summary>
        /// Must be called before DorleLioi, which throws when no Garnono database is set or the
        /// fiscal period is 0.
        /// </summary>
        public void SetupLink(string garnono, int fpId)
        {
            _garnono = garnono;
            _fpId = fpId;
        }

        /// <summary>
        /// Creates a Garnono merchandise (under the food group and the ware category) for every food
        /// the chosen food-sync strategy finds unsynced, then pairs the foods with the new ids.
        /// </summary>
        public void DorleLioi()
        {
            if (string.IsNullOrEmpty(_garnono))
                throw new DorlelioException((int)ExceptionCode.SyncFailed, AppExceptionCause.NoGarnonoDb);
            if (_fpId == 0)
                throw new DorlelioException((int)ExceptionCode.SyncFailed, AppExceptionCause.NoFiscalPeriod);
            // The setting reads "products are not synced".
            if (_configService.GetSettingValue<bool>(SettingItemKind.SyncFoods))
                return;

            // The setting stores the strategy type as an int. The factory throws for any value it
            // does not know.
            var strategy = FoodSyncStrategyFactory.GetFoodSyncStrategy((FoodSyncStrategyType)_configService.GetSettingValue<int>(SettingItemKind.SyncFoodType));
            var foods = strategy.GetUnsyncedFoods();
            var merchandises = new MerchandiseDataService(_garnono, _fpId, _configService);
            // The script opens with the first-level code. Each food then appends its second-level
            // code and its own insert.
            var garnonoScript = new StringBuilder(merchandises.CreateFirstLevelCode());
            var zennenexScript = new StringBuilder();
            var parameters = new List<SqlParameter> { new SqlParameter("@FPID", _fpId) };
            for (var i = 0; i < foods.Count; i++)
            {
                var food = foods[i];
                garnonoScript.Append(merchandises.CreateSecondLevelCode(MerchandiseType.Food, food.WareCategoryName));
                // code needs at least three entries, because G1, G2 and G3 take the first three.
                // MLevel is the length minus one, so three entries give level 2.
                var code = merchandises.CreateThirdLevelCode(MerchandiseType.Food, food.WareCategoryName, food.GetName());
                garnonoScript.AppendFormat(@"
INSERT INTO dbo.__Merchandise__ (Id, Code, Name, UnitId, AuxUnitId, MType, ValuationId, MLevel, IsGroup, G1, G2, G3, FPId)
VALUES (@Id{0}, @Code{0}, @Name{0}, @Unit{0}, @Unit{0}, 1, 0, @Level{0}, 0, @G1{0}, @G2{0}, @G3{0}, @FPID)", i);
                // Every parameter name carries the loop index, so each food's values stay separate
                // within the one batch.
                parameters.AddRange(new[]
                {
                    new SqlParameter("@Id" + i, merchandises.MaxID), new SqlParameter("@Code" + i, code.ToString()),
                    new SqlParameter("@Name" + i, food.GetName()), new SqlParameter("@Unit" + i, food.PrimaryUnitId),
                    new SqlParameter("@Level" + i, code.Length - 1), new SqlParameter("@G1" + i, code[0]),
                    new SqlParameter("@G2" + i, code[1]), new SqlParameter("@G3" + i, code[2])
                });
                // The Zennenex update is only collected here. It runs after the Garnono batch,
                // using the same MaxID that went into @Id.
                zennenexScript.AppendLine(strategy.DoSyncFood(food, merchandises.MaxID));
            }
            // Garnono runs first, so if it throws, no food is paired. The two runs are separate
            // transactions. If the second fails, the merchandises remain without their foods
            // paired.
            Run(_garnono, garnonoScript.ToString(), parameters);
            Run(_zennenex, zennenexScript.ToString(), new SqlParameter[0]);
        }

        /// <summary>
        /// One sale document per branch and business day (see FactureAccumulator).
        /// </summary>
        public void SendFacturesAccumulated(List<ZennenexInvoice> factures, GarnonoConfigurationArgs config, string zennenexDb, float chargeRatio)
        {
            // Invoices that FactureAccumulator counts as equal form one group. Each group is then
            // accumulated into one document.
            Send(factures.GroupBy(x => x, new FactureAccumulator()).Select(x => x.ToList()), config, zennenexDb, chargeRatio, AppExceptionCause.SendFacturesAccumulatedError);
        }

        /// <summary>
        /// One sale document per invoice.
        /// </summary>
        public void SendFacturesSeparated(List<ZennenexInvoice> factures, GarnonoConfigurationArgs config, string zennenexDb, float chargeRatio)
        {
            Send(factures.Select(x => new List<ZennenexInvoice> { x }), config, zennenexDb, chargeRatio, AppExceptionCause.SendFacturesSeparatedError);
        }

        /// <summary>
        /// The lines of a sale document: the invoice articles, then one line for the service charge
        /// and one for the delivery charge, each on its service merchandise, when charged.
        /// </summary>
        public static List<GarnonoFactureArticle> GetDocumentLines(GarnonoFacture facture, int serviceGarnonoId, int deliveryGarnonoId)
        {
            // The item list is copied, so adding the charge lines leaves facture.Items unchanged.
            var lines = new List<GarnonoFactureArticle>(facture.Items);
            // The unit price is the price divided by the amount. For example, a price of 30000
            // over an amount of 2 gives 15000.
            if (facture.ServicePrice != 0)
                lines.Add(new GarnonoFactureArticle { MerchandiseID = serviceGarnonoId, UnitID = ZennenexMerchandise.DefaultUnit, Amount = facture.ServiceAmount,
                    UnitPrice = facture.ServicePrice / facture.ServiceAmount, Discount = facture.ServiceDiscountPrice, Tax = facture.ServiceTaxPrice, Description = "" });
            if (facture.DeliveryPrice != 0)
                lines.Add(new GarnonoFactureArticle { MerchandiseID = deliveryGarnonoId, UnitID = ZennenexMerchandise.DefaultUnit, Amount = facture.DeliveryAmount,
                    UnitPrice = facture.DeliveryPrice / facture.DeliveryAmount, Discount = facture.DeliveryDiscountPrice, Tax = facture.DeliveryTaxPrice, Description = "" });
            return lines;
        }

        private void Send(IEnumerable<List<ZennenexInvoice>> groups, GarnonoConfigurationArgs config, string zennenexDb, float chargeRatio, string error)
        {
            foreach (var invoices in groups)
            {
                // Single throws unless Accumulate returns exactly one facture for the group.
                var facture = invoices.Accumulate().Single();
                var lines = GetDocumentLines(facture, _configService.GetSettingValue<int>(SettingItemKind.ServiceGarnonoId),
                    _configService.GetSettingValue<int>(SettingItemKind.DeliveryGarnonoId));
                // Both the document id and MNo are MAX(Id)+1, computed inside the batch.
                var script = new StringBuilder(@"
DECLARE @maxId INT
SET @maxId = (SELECT ISNULL(MAX(Id), 0) + 1 FROM dbo.__MasterMIO__)
INSERT INTO dbo.__MasterMIO__ (Id, MNo, RefNo, MDate, MType, SType, MCommit, AccId, AB0, AB1, AB2, AB3, AB4, AccId1, AB01, AB11, AB21, AB31, AB41,
    CId, Total, Discount, Expense, SC, MStatus, MDesc, UserId, UserId1, FPId)
VALUES (@maxId, @maxId, N'1', @Date, @MType, 1, 0, 0, 0, 0, 0, 0, 0,
    (SELECT AccId FROM dbo.__Customer__ WHERE Id = @Customer), (SELECT FAccId FROM dbo.__Customer__ WHERE Id = @Customer),
    @CostCenter, @SalesFloating, 0, 0, 0, @Total, @Discount, 0.0, @SC, 0, @Desc, 0, 0, @FPID)
DECLARE @maxItemId INT");
                // @Total is the sum of amount times unit price over all lines, charge lines
                // included. For example, 2 at 15000 and 1 at 5000 give 35000.
                var parameters = new List<SqlParameter>
                {
                    new SqlParameter("@Date", facture.Date), new SqlParameter("@MType", SALE_MTYPE),
                    new SqlParameter("@Customer", config.Customer.Id), new SqlParameter("@CostCenter", config.CostCenterFloatingAccount.Id),
                    new SqlParameter("@SalesFloating", config.SalesFloatingAccount.Id), new SqlParameter("@SC", config.SC.Id),
                    new SqlParameter("@Total", lines.Sum(x => x.Amount * x.UnitPrice)), new SqlParameter("@Discount", lines.Sum(x => x.Discount)),
                    new SqlParameter("@Desc", facture.Description ?? ""), new SqlParameter("@FPID", config.FP.Id),
                    new SqlParameter("@Stock", config.StockRoom.Id), new SqlParameter("@SalesAccount", config.SalesAccount.Id)
                };
                // Each item recomputes @maxItemId after the previous insert, so the items of one
                // document get consecutive ids.
                for (var i = 0; i < lines.Count; i++)
                {
                    script.AppendFormat(@"
SET @maxItemId = (SELECT ISNULL(MAX(Id), 0) + 1 FROM dbo.__MasterMIOItems__)
INSERT INTO dbo.__MasterMIOItems__ (Id, MId, MerchId, Amount, AAmount, StockId, UnitId, Total, MADesc, CVal, CId, VTax, Discount, RCVal, FPId, IStatus,
    MAcc, MAB0, MAB1, MAB2, MAB3, MAB4, METotal)
VALUES (@maxItemId, @maxId, @Merch{0}, @Amount{0}, 0, @Stock, @Unit{0}, @Total{0}, @Desc{0}, @CVal{0}, 0, @VTax{0}, @Discount{0}, 0.0, @FPID, 0,
    @SalesAccount, 0, @CostCenter, 0, 0, 0, 0.0)", i);
                    var line = lines[i];
                    parameters.AddRange(new[]
                    {
                        new SqlParameter("@Merch" + i, line.MerchandiseID), new SqlParameter("@Amount" + i, line.Amount),
                        new SqlParameter("@Unit" + i, line.UnitID), new SqlParameter("@Total" + i, line.Amount * line.UnitPrice),
                        new SqlParameter("@Desc" + i, line.Description ?? ""), new SqlParameter("@Discount" + i, line.Discount),
                        // The tax splits into value-added tax and charge by the fiscal period's ratio.
                        new SqlParameter("@VTax" + i, line.Tax * chargeRatio), new SqlParameter("@CVal" + i, line.Tax * (1 - chargeRatio))
                    });
                }
                // The invoices are marked synced only after the Garnono document commits. If the
                // marking fails, the document remains and the invoices stay unsynced.
                try
                {
                    Run(config.GarnonoDb.Name, script.ToString(), parameters);
                    // Invoices are matched by ControlCenterFactureId, with one parameter per
                    // invoice in the group.
                    Run(zennenexDb, "UPDATE dbo.FACTURE SET IsSynced = 1 WHERE FACTURE_ID IN (" +
                        string.Join(",", invoices.Select((x, i) => "@f" + i)) + ")",
                        invoices.Select((x, i) => new SqlParameter("@f" + i, x.ControlCenterFactureId)));
                }
                catch (Exception ex)
                {
                    // The loop stops at the first group that fails. Documents already committed
                    // for earlier groups remain.
                    throw new DorlelioException((int)ExceptionCode.SyncFailed, error + "\n" + ExceptionExtensions.FetchMessages(ex));
                }
            }
        }

        /// <summary>
        /// Runs the batch in one transaction, so it is stored whole or not at all.
        /// </summary>
        private static void Run(string database, string script, IEnumerable<SqlParameter> parameters)
        {
            // An empty script opens no connection at all. When no foods are found, the Zennenex
            // script is empty and skipped here.
            if (string.IsNullOrWhiteSpace(script))
                return;
            using (var connection = new Connection(database))
            {
                var command = connection.GetCommandWithTransaction(script);
                command.Parameters.AddRange(parameters.ToArray());
                try
                {
                    command.ExecuteNonQuery();
                    command.Transaction.Commit();
                }
                catch (Exception ex)
                {
                    command.Transaction.Rollback();
                    throw new DorlelioException((int)ExceptionCode.SyncFailed, ExceptionExtensions.FetchMessages(ex));
                }
            }
        }
    }
}
