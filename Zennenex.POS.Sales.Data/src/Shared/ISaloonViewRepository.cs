/*
 * Read-only contract for saloon view data. It covers table categories, the tables of one saloon, a
 * facture's containers and details, a table's facture ids and one table's info. Unlike the other
 * contracts, it does not extend the generic entity repository.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface ISaloonViewRepository
    {
        List<TableCategoryInfo> GetTableCategoriesInfo();
        List<TableInfo> GetTablesInfo(int saloonId);
        List<SaloonFactureContainer> GetFactureContainers(int factureId);
        FactureInfo GetFacturesInfo(int factureId);
        List<int> GetFacturesOfTable(int tableId);
        TableInfo GetTableInfo(int tableId);
    }
}
