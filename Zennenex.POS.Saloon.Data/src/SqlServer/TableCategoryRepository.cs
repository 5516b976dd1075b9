/*
 * Repository for TableCategory entities over SaloonContext, with every operation inherited from
 * the generic base.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Data.Shared;

namespace Zennenex.POS.Saloon.Data.SqlServer
{
    public class TableCategoryRepository : GenericEntityRepository<TableCategory, SaloonContext>, ITableCategoryRepository
    {
    }
}
