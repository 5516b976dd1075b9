/*
 * Implements ISaloonViewRepository by passing each query straight to the SalesContext method of
 * the same name. Each method takes the context from the inherited Context property inside a using
 * block, so the context is disposed as soon as the result is returned. The results are Lists or
 * single objects built before disposal, so callers keep working data after the context is gone.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class SaloonViewRepository : GenericRepository<SalesContext>, ISaloonViewRepository
    {
        public List<TableCategoryInfo> GetTableCategoriesInfo()
        {
            // The using block disposes whatever Context returns once the method exits, the same
            // pattern repeated in every method below.
            using (SalesContext context = Context)
            {
                return context.GetTableCategoriesInfo();
            }
        }

        public List<TableInfo> GetTablesInfo(int saloonId)
        {
            using (SalesContext context = Context)
            {
                return context.GetTablesInfo(saloonId);
            }
        }

        public List<SaloonFactureContainer> GetFactureContainers(int factureId)
        {
            using (SalesContext context = Context)
            {
                return context.GetFactureContainers(factureId);
            }
        }

        public TableInfo GetTableInfo(int tableId)
        {
            using (SalesContext context = Context)
            {
                return context.GetTableInfo(tableId);
            }
        }

        public FactureInfo GetFacturesInfo(int factureId)
        {
            using (SalesContext context = Context)
            {
                return context.GetFacturesInfo(factureId);
            }
        }

        public List<int> GetFacturesOfTable(int tableId)
        {
            using (SalesContext context = Context)
            {
                return context.GetFacturesOfTable(tableId);
            }
        }


    }
}
