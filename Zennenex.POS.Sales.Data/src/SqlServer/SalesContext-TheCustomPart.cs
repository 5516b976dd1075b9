/*
 * Reads invoice rows from SQL Server, builds invoice line objects from them, and checks products
 * before an invoice is saved. GetBasicFacture runs the FactureGetAll stored procedure and returns
 * flat joined rows. Each row mixes line (fc1), note (fcd1, ds1), menu (mu1) and product (wr1)
 * columns. ConvertToInvoiceContainers takes rows of that same type and folds them into one
 * FactureContainer per distinct line. It calls ConvertToFactureContainerDescription on each line's
 * own rows to attach its notes. GetServerDate reads the database clock, and CheckForFinishedWare
 * throws when a product on the invoice has WareStatus 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;
using System.Linq;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public partial class SalesContext
    {
        /// <summary>
        /// Builds the lines and their related objects from a joined result set. info is scanned
        /// once for the distinct lines and twice more per line, for its notes and for its first
        /// row. Work therefore grows with lines times rows, and a lazy sequence would be enumerated
        /// again on every scan. An empty info gives an empty list.
        /// </summary>
        private List<FactureContainer> ConvertToInvoiceContainers(IEnumerable<CustomFactureWithRelatedEntities> info)
        {
            var result = new List<FactureContainer>();

            // Only the fc1 columns are projected, and anonymous types compare by the values of all
            // their properties. Rows that differ only in note, menu or product columns therefore
            // collapse into one line. Example: a line with three notes arrives as three rows with
            // identical fc1 values and yields one item. Two rows with the same container id but
            // any differing fc1 value would yield two lines with the same Id.
            foreach (var item in
                info.Select(f => new
                {
                    fc1FACTURE_CONTAINER_ID = f.fc1FACTURE_CONTAINER_ID,
                    fc1FACTURE_ID = f.fc1FACTURE_ID,
                    fc1FACTURE_CONTAINER_ROW = f.fc1FACTURE_CONTAINER_ROW,
                    fc1WARE_ID = f.fc1WARE_ID,
                    fc1MENU_ID = f.fc1MENU_ID,
                    fc1FACTURE_CONTAINER_WARE_QUANTITY_VC = f.fc1FACTURE_CONTAINER_WARE_QUANTITY_VC,
                    fc1FACTURE_CONTAINER_WARE_PRICE_IN = f.fc1FACTURE_CONTAINER_WARE_PRICE_IN,
                    fc1DESCRIPTION_ID = f.fc1DESCRIPTION_ID,
                    fc1FACTURE_CONTAINER_DESCRIPTION_PRICE_IN = f.fc1FACTURE_CONTAINER_DESCRIPTION_PRICE_IN,
                    fc1FACTURE_CONTAINER_DESCRIPTION_VC = f.fc1FACTURE_CONTAINER_DESCRIPTION_VC,
                    fc1BranchId = f.fc1BranchId,
                    fc1BranchEntityId = f.fc1BranchEntityId,
                    fc1FACTURE_CONTAINER_USE_PRICE2_BL = f.fc1FACTURE_CONTAINER_USE_PRICE2_BL,
                    fc1ServiceTaxPercent = f.fc1ServiceTaxPercent,
                    fc1ServiceTaxPrice = f.fc1ServiceTaxPrice,
                    fc1DiscountPercent = f.fc1DiscountPercent,
                    fc1DiscountPrice = f.fc1DiscountPrice,
                    fc1TaxPercent = f.fc1TaxPercent,
                    fc1TaxPrice = f.fc1TaxPrice,
                    fc1DiscountSourceTypeId = f.fc1DiscountSourceTypeId,
                    fc1DefaultDiscountPercent = f.fc1DefaultDiscountPercent,
                    fc1DefaultDiscountPrice = f.fc1DefaultDiscountPrice,
                    fc1DefaultWareCategoryDiscountPercent = f.fc1DefaultWareCategoryDiscountPercent,
                    fc1DefaultWareCategoryDiscountPrice = f.fc1DefaultWareCategoryDiscountPrice
                }).Distinct())
            {
                // Fields are copied as they come, except the two default category discount values,
                // where null becomes 0. The notes are built from only the rows whose
                // fc1FACTURE_CONTAINER_ID equals this line's id.
                var invoiceContainer = new FactureContainer
                {
                    Id = item.fc1FACTURE_CONTAINER_ID,
                    FactureId = item.fc1FACTURE_ID,
                    RowNumber = item.fc1FACTURE_CONTAINER_ROW,
                    WareId = item.fc1WARE_ID,
                    MenuId = item.fc1MENU_ID,
                    Quantity = item.fc1FACTURE_CONTAINER_WARE_QUANTITY_VC,
                    UnitPrice = item.fc1FACTURE_CONTAINER_WARE_PRICE_IN,
                    DescriptionPrice = item.fc1FACTURE_CONTAINER_DESCRIPTION_PRICE_IN,
                    Descriptions = item.fc1FACTURE_CONTAINER_DESCRIPTION_VC,
                    BranchId = item.fc1BranchId,
                    BranchEntityId = item.fc1BranchEntityId,
                    UsePrice2 = item.fc1FACTURE_CONTAINER_USE_PRICE2_BL,
                    ServiceTaxPercent = item.fc1ServiceTaxPercent,
                    ServiceTaxPrice = item.fc1ServiceTaxPrice,
                    DiscountPercent = item.fc1DiscountPercent,
                    DiscountPrice = item.fc1DiscountPrice,
                    TaxPercent = item.fc1TaxPercent,
                    TaxPrice = item.fc1TaxPrice,
                    DiscountSourceTypeId = item.fc1DiscountSourceTypeId,
                    DefaultDiscountPercent = item.fc1DefaultDiscountPercent,
                    DefaultDiscountPrice = item.fc1DefaultDiscountPrice,
                    DefaultWareCategoryDiscountPercent = item.fc1DefaultWareCategoryDiscountPercent ?? 0,
                    DefaultWareCategoryDiscountPrice = item.fc1DefaultWareCategoryDiscountPrice ?? 0,
                    FactureContainerDescriptions = ConvertToFactureContainerDescription(info.Where(x => x.fc1FACTURE_CONTAINER_ID == item.fc1FACTURE_CONTAINER_ID))
                };

                // The joined rows repeat each menu and product once per note, so the first row
                // of this line is enough to fill both Menu and Ware. Both are read from that same
                // row, which carries the menu and product joined for this line.
                var relatedRow = info.Where(x => x.fc1FACTURE_CONTAINER_ID == item.fc1FACTURE_CONTAINER_ID).FirstOrDefault();

                // When there is no row or the joined menu id is null, an empty Menu is assigned
                // instead of null. Callers can then read Menu members without a null check, but
                // they get default values. After the null test, GetValueOrDefault just unwraps the
                // id.
                invoiceContainer.Menu = relatedRow?.mu1MENU_ID == null ? new Menu() : new Menu
                {
                    Id = relatedRow.mu1MENU_ID.GetValueOrDefault(),
                    Name = relatedRow.mu1MENU_NAME_VC,
                    Descriptions = relatedRow.mu1MENU_DESCRIPTION_VC,
                    BranchEntityId = relatedRow.mu1BranchEntityId,
                    BranchId = relatedRow.mu1BranchId
                };

                // Same rule as Menu: a missing joined product gives an empty Ware, not null. Every
                // other product column is copied unchanged from the line's first row, including
                // nullable ones.
                invoiceContainer.Ware = relatedRow?.wr1WARE_ID == null ? new Ware() : new Ware
                {
                    Id = relatedRow.wr1WARE_ID.GetValueOrDefault(),
                    GiveFoodPlaceId = relatedRow.wr1GIVE_FOOD_PLACE_ID,
                    Name = relatedRow.wr1WARE_NAME_VC,
                    Price = relatedRow.wr1WARE_PRICE_IN,
                    IsActive = relatedRow.wr1WARE_ACTIVE_BL,
                    Descriptions = relatedRow.wr1WARE_DESCRIPTION_VC,
                    KeyboardKey = relatedRow.wr1WARE_KEYBOARD_VC,
                    CreateDate = relatedRow.wr1WARE_TIMEDATE_DT,
                    Size = relatedRow.wr1WARE_SIZE_IN,
                    WareCategoryId = relatedRow.wr1WARE_CATEGORY_ID,
                    Barcode = relatedRow.wr1WARE_BARCODE_VC,
                    AvailableQuantity = relatedRow.wr1WARE_AVAILABLE_QUANTITY_FL,
                    UseWareTransactions = relatedRow.wr1WARE_USE_WARE_TRANSACTION_BL,
                    ShowInSMenu = relatedRow.wr1WARE_SHOW_IN_SMENU_BL,
                    BranchId = relatedRow.wr1BranchId,
                    BranchEntityId = relatedRow.wr1BranchEntityId,
                    IsDefinedOnServer = relatedRow.wr1IsDefinedOnServer,
                    PrintLabel = relatedRow.wr1WARE_PRINT_LABEL_BL,
                    UseFactureTax = relatedRow.wr1UseFactureTax,
                    TaxPercent = relatedRow.wr1TaxPercent,
                    UseFactureServiceTax = relatedRow.wr1UseFactureServiceTax,
                    Service0TaxPercent = relatedRow.wr1Service0TaxPercent,
                    Service1TaxPercent = relatedRow.wr1Service1TaxPercent,
                    Service2TaxPercent = relatedRow.wr1Service2TaxPercent,
                    DefaultDiscount = relatedRow.wr1DefaultDiscount,
                    DefaultWareCategoryDiscountPercent = relatedRow.wr1DefaultWareCategoryDiscountPercent,
                    WareStatus = relatedRow.wr1WareStatus,
                    ExternalAccountingId = relatedRow.wr1ExternalAccountingId,
                    WareIndex = relatedRow.wr1WareIndex
                };

                result.Add(invoiceContainer);
            }

            return result;
        }

        /// <summary>
        /// Receives only the rows of one line and turns its distinct note columns into
        /// FactureContainerDescription objects. As with lines, Distinct compares all six projected
        /// values, so a note repeated across rows, for example once per joined product, is kept
        /// once.
        /// </summary>
        private List<FactureContainerDescription> ConvertToFactureContainerDescription(IEnumerable<CustomFactureWithRelatedEntities> info)
        {
            var result = new List<FactureContainerDescription>();
            foreach (var item in info.Select(f => new
            {
                fcd1FACTURE_CONTAINER_DESCRIPTION_ID = f.fcd1FACTURE_CONTAINER_DESCRIPTION_ID,
                fcd1FACTURE_CONTAINER_ID = f.fcd1FACTURE_CONTAINER_ID,
                fcd1DESCRIPTION_ID = f.fcd1DESCRIPTION_ID,
                fcd1DESCRIPTION_PRICE_IN = f.fcd1DESCRIPTION_PRICE_IN,
                fcd1BranchId = f.fcd1BranchId,
                fcd1BranchEntityId = f.fcd1BranchEntityId
            }).Distinct())
            {
                // A line without notes still produces a joined row, with a null note id. That row
                // is skipped, so such a line gets an empty list rather than a note filled with
                // zeros. Example: a line with no notes gives one row here and returns an empty
                // list.
                if (item.fcd1FACTURE_CONTAINER_DESCRIPTION_ID != null)
                {
                    // GetValueOrDefault turns a null container or description id into 0. The unit
                    // price stays nullable as read.
                    var invoiceContainerDescription = new FactureContainerDescription
                    {
                        Id = item.fcd1FACTURE_CONTAINER_DESCRIPTION_ID.GetValueOrDefault(),
                        FactureContainerId = item.fcd1FACTURE_CONTAINER_ID.GetValueOrDefault(),
                        DescriptionId = item.fcd1DESCRIPTION_ID.GetValueOrDefault(),
                        UnitPrice = item.fcd1DESCRIPTION_PRICE_IN,
                        BranchId = item.fcd1BranchId,
                        BranchEntityId = item.fcd1BranchEntityId
                    };

                    // The lookup is by description id within this line's rows only, because info
                    // was already filtered by container id. The first matching row supplies the
                    // description details.
                    var descriptionRow = info.Where(x => x.fcd1DESCRIPTION_ID == item.fcd1DESCRIPTION_ID).FirstOrDefault();

                    // If no row matches or the joined description id is null, an empty Description
                    // is attached. Otherwise a null description price becomes 0.
                    invoiceContainerDescription.Description = descriptionRow?.ds1DESCRIPTION_ID == null ? new Description() : new Description
                    {
                        Id = descriptionRow.ds1DESCRIPTION_ID.GetValueOrDefault(),
                        Name = descriptionRow.ds1DESCRIPTION_VC,
                        Price = descriptionRow.ds1DESCRIPTION_PRICE_IN.GetValueOrDefault(),
                        BranchId = descriptionRow.ds1BranchId,
                        BranchEntityId = descriptionRow.ds1BranchEntityId,
                        IsActive = descriptionRow.ds1IsActive
                    };

                    result.Add(invoiceContainerDescription);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs FactureGetAll with every filter and returns all rows at once. The arguments in the
        /// exec text are positional, so their order must match the procedure's parameter list
        /// rather than this method's signature. For that reason factureOnTable is passed last
        /// there, although it comes earlier here. memberKindTitle may be left out and is then sent
        /// as NULL.
        /// </summary>
        private List<CustomFactureWithRelatedEntities> GetBasicFacture(DateTime? fromDate, DateTime? toDate,
        string serviceType, int? sourceType, bool? isPaidOff,
        bool? isDebit, int? fromId, int? toId,
        bool? isDeleted, string outputIds, int index, int take,
        bool? isDelivered, int? memberId, int? userId, int? branchId, string memberName,
        bool? factureOnTable,
        int? factureNumber,
        string memberKindTitle = null)
        {
            // Each @name is a placeholder filled from the SqlParameter of the same name passed to
            // SqlQuery below. Values never enter the text itself, and the $ prefix interpolates
            // nothing.
            string sqlQuery = $@"exec dbo.FactureGetAll 
                    @fromDate, 
                    @toDate, 
                    @serviceType, 
                    @sourceType, 
                    @isPaidOff, 
                    @isDebit, 
                    @fromId, 
                    @toId, 
                    @isDeleted, 
                    @outputIds, 
                    @index, 
                    @take, 
                    @isDelivered, 
                    @memberId, 
                    @userId, 
                    @branchId, 
                    @memberName, 
                    @FactureNumber, 
                    @MemberKindTitle,
                    @factureOnTable";

            // A SqlParameter whose Value is a C# null counts as not supplied, and the procedure
            // call would then fail for a missing argument. Every nullable filter is therefore
            // mapped to DBNull.Value, which sends SQL NULL.
            SqlParameter fromDateParameter = fromDate == null
                ? new SqlParameter("@fromDate", DBNull.Value)
                : new SqlParameter("@fromDate", fromDate);
            SqlParameter toDateParameter = toDate == null
                ? new SqlParameter("@toDate", DBNull.Value)
                : new SqlParameter("@toDate", toDate);
            SqlParameter serviceTypeParameter = serviceType == null
                ? new SqlParameter("@serviceType", DBNull.Value)
                : new SqlParameter("@serviceType", serviceType);
            SqlParameter sourceTypeParameter = sourceType == null
                ? new SqlParameter("@sourceType", DBNull.Value)
                : new SqlParameter("@sourceType", sourceType);
            SqlParameter isPaidOffParameter = isPaidOff == null
                ? new SqlParameter("@isPaidOff", DBNull.Value)
                : new SqlParameter("@isPaidOff", isPaidOff);
            SqlParameter isDebitParameter = isDebit == null
                ? new SqlParameter("@isDebit", DBNull.Value)
                : new SqlParameter("@isDebit", isDebit);
            SqlParameter fromIdParameter = fromId == null
                ? new SqlParameter("@fromId", DBNull.Value)
                : new SqlParameter("@fromId", fromId);
            SqlParameter toIdParameter = toId == null
                ? new SqlParameter("@toId", DBNull.Value)
                : new SqlParameter("@toId", toId);
            SqlParameter isDeletedParameter = isDeleted == null
                ? new SqlParameter("@isDeleted", DBNull.Value)
                : new SqlParameter("@isDeleted", isDeleted);
            SqlParameter outputIdsParameter = outputIds == null
                ? new SqlParameter("@outputIds", DBNull.Value)
                : new SqlParameter("@outputIds", outputIds);
            // index and take are non-nullable, so they are always sent with a value, including 0.
            SqlParameter indexParameter = new SqlParameter("@index", index);
            SqlParameter takeParameter = new SqlParameter("@take", take);
            SqlParameter isDeliveredParameter = isDelivered == null
                ? new SqlParameter("@isDelivered", DBNull.Value)
                : new SqlParameter("@isDelivered", isDelivered);
            SqlParameter memberIdParameter = memberId == null
                ? new SqlParameter("@memberId", DBNull.Value)
                : new SqlParameter("@memberId", memberId);
            SqlParameter userIdParameter = userId == null
                ? new SqlParameter("@userId", DBNull.Value)
                : new SqlParameter("@userId", userId);
            SqlParameter branchIdParameter = branchId == null
                ? new SqlParameter("@branchId", DBNull.Value)
                : new SqlParameter("@branchId", branchId);
            SqlParameter memberNameParameter = memberName == null
                ? new SqlParameter("@memberName", DBNull.Value)
                : new SqlParameter("@memberName", memberName);

            // factureNumber is sent under the name @FactureNumber, matching the placeholder in the
            // exec text. The name here must stay in step with that text.
            SqlParameter factureNumberParameter = factureNumber == null
                ? new SqlParameter("@FactureNumber", DBNull.Value)
                : new SqlParameter("@FactureNumber", factureNumber);
            SqlParameter memberKindTitleParameter = memberKindTitle == null
                ? new SqlParameter("@MemberKindTitle", DBNull.Value)
                : new SqlParameter("@MemberKindTitle", memberKindTitle);

            SqlParameter factureOnTableParameter = factureOnTable == null
                ? new SqlParameter("@factureOnTable", DBNull.Value)
                : new SqlParameter("@factureOnTable", factureOnTable);

            // ToList runs the query immediately and materializes the rows. The converters can then
            // scan them many times without going back to the database.
            return Database
                .SqlQuery<CustomFactureWithRelatedEntities>(sqlQuery,
                    fromDateParameter,
                    toDateParameter,
                    serviceTypeParameter,
                    sourceTypeParameter,
                    isPaidOffParameter,
                    isDebitParameter,
                    fromIdParameter,
                    toIdParameter,
                    isDeletedParameter,
                    outputIdsParameter,
                    indexParameter,
                    takeParameter,
                    isDeliveredParameter,
                    memberIdParameter,
                    userIdParameter,
                    branchIdParameter,
                    memberNameParameter,
                    factureNumberParameter,
                    memberKindTitleParameter,
                    factureOnTableParameter)
                .ToList();
        }

        /// <summary>
        /// Reads the time from the database server rather than the local machine, so timestamps
        /// agree across clients. First throws InvalidOperationException if the procedure returns no
        /// row.
        /// </summary>
        public DateTime GetServerDate()
        {
            return Database.SqlQuery<DateTime>(
                $@"exec dbo.GetServerDate").First();
        }

        /// <summary>
        /// Refuses to save when any product on the invoice has WareStatus 0. The message lists the
        /// names of those products, one per line. A null entity or a null or empty line collection skips the
        /// check.
        /// </summary>
        private void CheckForFinishedWare(Facture entity)
        {
            // Holds one entry per line, including lines whose WareId is null and repeated product
            // ids.
            List<int?> wareIds = entity?.FactureContainers?.Select(i => i.WareId).ToList();

            if (wareIds != null && wareIds.Count > 0)
            {
                // Builds one named parameter per entry, @wareId0, @wareId1 and so on, so the IN
                // list below is made of parameter names and not of values. Example: ids 5, null, 5
                // give @wareId0=5, @wareId1=NULL and @wareId2=5. A NULL inside IN matches no row,
                // and the repeated 5 matches the same product once.
                SqlParameter[] wareIdParameters = wareIds
                    .Select((id, position) => new SqlParameter("@wareId" + position, (object)id ?? DBNull.Value))
                    .ToArray();

                // Returns one name per product row that matches and has WareStatus 0, not one per
                // invoice line. A product used on three lines is therefore listed once.
                List<string> finishedWares = Database.SqlQuery<string>(
                    "select WARE_NAME_VC from ware where WARE_ID in (" + string.Join(",", wareIdParameters.Select(p => p.ParameterName)) + ") and WareStatus = 0",
                    wareIdParameters).ToList();

                if (finishedWares.Any())
                {
                    // A plain Exception is thrown, so callers can only catch it as the base type.
                    // Its message is a fixed heading followed by the product names joined with
                    // CRLF.
                    throw new Exception("محصولات زیر تمام شدند:\r\n " + string.Join("\r\n", finishedWares));
                }
            }
        }
    }
}
