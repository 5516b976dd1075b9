/*
 * Contract for the saloon view of tables and invoices; unlike the other services here it does not
 * extend IEntityService, and GetAllFacturesContainers pairs merged lines with combined totals in a
 * Tuple.
 */
using System.Collections.Generic;
using System;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface ISaloonViewService
    {
        List<TableCategoryInfo> GetTableCategoriesInfo();
        List<TableInfo> GetTablesInfo(int saloonId);
        FactureInfo GetFacturesInfo(int factureId);
        List<int> GetFacturesOfTable(int tableId);
        TableInfo GetTableInfo(int tableId);
        List<SaloonFactureContainer> GetFactureContainers(int factureId);
        Tuple<List<SaloonFactureContainer>, FactureInfo> GetAllFacturesContainers(int tableId);
    }
}
