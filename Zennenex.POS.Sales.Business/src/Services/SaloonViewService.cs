/*
 * Builds the saloon view of tables and their invoices from ISaloonViewRepository without deriving
 * from GenericEntityService. Most methods pass their argument straight to the repository.
 * GetTablesInfo folds the rows of one table into a single row, and GetAllFacturesContainers calls
 * GetFacturesOfTable, then GetFactureContainers and GetFacturesInfo for each invoice, to merge
 * order lines by ware and add up the money fields. Both merges change the first repository object
 * of each group in place rather than copying it.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
namespace Zennenex.POS.Sales.Business.Services
{
    public class SaloonViewService: ISaloonViewService
    {
        ISaloonViewRepository _repository;
        public SaloonViewService(ISaloonViewRepository repository)
        {
            _repository = repository;
        }

        public List<TableCategoryInfo> GetTableCategoriesInfo()
        {
            return _repository.GetTableCategoriesInfo();
        }
        /// <summary>
        /// Merges rows sharing a TableId, summing TotalPrice and keeping the earliest Date; other
        /// fields come from the first row seen, and tables keep their first-seen order. Example:
        /// rows (table 5, 100, 10:00) and (table 5, 50, 9:00) become table 5, 150, 9:00. An empty
        /// repository result gives an empty list.
        /// </summary>
        public List<TableInfo> GetTablesInfo(int saloonId)
        {

            List<TableInfo> tableInfoResult = _repository.GetTablesInfo(saloonId);
            List<TableInfo> result = new List<TableInfo>();
            foreach (var table in tableInfoResult)
            {
                DateTime? singleDate = table.Date;
                bool insert = false;
                if (result.Count == 0)
                {
                    result.Add(table);
                    continue;
                }
                foreach (var added in result)
                {
                    if (table.TableId == added.TableId)
                    {
                        added.TotalPrice = added.TotalPrice + table.TotalPrice;
                        // Both dates are read with .Value, so each row is expected to carry a
                        // Date.
                        if (singleDate.Value < added.Date.Value)
                            added.Date = singleDate;
                        insert = true;
                    }
                }

                if (!insert)
                    result.Add(table);
            }

            return result;

        }

        public List<SaloonFactureContainer> GetFactureContainers(int factureId)
        {
            return _repository.GetFactureContainers(factureId);
        }
        /// <summary>
        /// Item1 holds the lines of all invoices on the table merged by WareId, and Item2 a
        /// FactureInfo of summed prices; with no invoices the list is empty and the numeric totals
        /// are zero.
        /// </summary>
        public System.Tuple<List<SaloonFactureContainer>, FactureInfo> GetAllFacturesContainers(int tableId)
        {
            List<SaloonFactureContainer> result = new List<SaloonFactureContainer>();
            List<SaloonFactureContainer> containers = new List<SaloonFactureContainer>();
            FactureInfo OutputInfo = new FactureInfo();
            OutputInfo.WaresTotalPrice = 0;
            OutputInfo.TaxPercent = 0;
            OutputInfo.TaxPrice = 0;
            OutputInfo.DiscountPercent = 0;
            OutputInfo.DiscountPrice = 0;
            OutputInfo.RoundedPrice = 0;
            OutputInfo.TotalPrice = 0;
            OutputInfo.ServiceTaxPrice = 0;
            OutputInfo.ServiceTaxPercent = 0;

            FactureInfo fctrInfo = new FactureInfo();
            List<int> list = GetFacturesOfTable(tableId);

            // Each counter counts changes from the last kept percent, with the first invoice
            // counting as one; percents 9, 0, 9 give 3.
            int TaxPercentEqualCount = 0;
            int DiscountPercentEqualCount = 0;
            int ServiceTaxPercentEqualCount = 0;
            bool firstFacture = true;

            foreach (int facture in list)
            {
                containers = GetFactureContainers(facture);
                fctrInfo = GetFacturesInfo(facture);

                // The first invoice always counts once. Example: taxes
                // 9, 9 give count 1 and keep 9. Taxes 9, 0 give count 2 and reset to 0.
                if (firstFacture || OutputInfo.TaxPercent != fctrInfo.TaxPercent)
                {
                    TaxPercentEqualCount++;
                    OutputInfo.TaxPercent = fctrInfo.TaxPercent;
                }
                if (firstFacture || OutputInfo.ServiceTaxPercent != fctrInfo.ServiceTaxPercent)
                {
                    ServiceTaxPercentEqualCount++;
                    OutputInfo.ServiceTaxPercent = fctrInfo.ServiceTaxPercent;
                }
                if (firstFacture || OutputInfo.DiscountPercent != fctrInfo.DiscountPercent)
                {
                    DiscountPercentEqualCount++;
                    OutputInfo.DiscountPercent = fctrInfo.DiscountPercent;
                }
                firstFacture = false;
                // Money fields are plain sums; invoice totals of 120 and 80 give 200.
                OutputInfo.WaresTotalPrice += fctrInfo.WaresTotalPrice;
                OutputInfo.TaxPrice = OutputInfo.TaxPrice + fctrInfo.TaxPrice;
                OutputInfo.DiscountPrice = OutputInfo.DiscountPrice + fctrInfo.DiscountPrice;
                OutputInfo.RoundedPrice = OutputInfo.RoundedPrice + fctrInfo.RoundedPrice;
                OutputInfo.TotalPrice += fctrInfo.TotalPrice;
                OutputInfo.ServiceTaxPrice = OutputInfo.ServiceTaxPrice + fctrInfo.ServiceTaxPrice;
                // Lines match on WareId alone, so quantities 2 and 3 of one ware become 5 on the
                // first line seen, whatever its other fields.
                foreach (var item in containers)
                {
                    bool found = false;
                    foreach (var mergedItem in result)
                    {
                        if (item.WareId == mergedItem.WareId)
                        {
                            found = true;
                            mergedItem.Quantity += item.Quantity;
                        }
                    }
                    if (!found)
                    {
                        result.Add(item);
                    }
                }
                // Overwritten on each pass, so these names come from the last invoice in
                // repository order.
                OutputInfo.GarconName = fctrInfo.GarconName;
                OutputInfo.UserName = fctrInfo.UserName;
            }
            // Any count above one means the rate changed between invoices, so the combined view
            // shows 0 for it.
            if (TaxPercentEqualCount > 1)
                OutputInfo.TaxPercent = 0;

            if (DiscountPercentEqualCount > 1)
                OutputInfo.DiscountPercent = 0;

            if (ServiceTaxPercentEqualCount > 1)
                OutputInfo.ServiceTaxPercent = 0;
            return new Tuple<List<SaloonFactureContainer>, FactureInfo>(result, OutputInfo);
        }

        public FactureInfo GetFacturesInfo(int factureId)
        {
            return _repository.GetFacturesInfo(factureId);
        }

        public List<int> GetFacturesOfTable(int tableId)
        {
            return _repository.GetFacturesOfTable(tableId);
        }

        public TableInfo GetTableInfo(int tableId)
        {
            return _repository.GetTableInfo(tableId);
        }

    }
}
