using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Business.Shared;
using Zennenex.POS.Saloon.Data.Shared;

namespace Zennenex.POS.Saloon.Business.Services
{
    /// <summary>
    /// Generic entity operations for Table with no rules of its own. The repository is injected.
    /// </summary>
    public class TableService : GenericEntityService<Table, ITableRepository>, ITableService
    {
        public TableService(ITableRepository repository) : base(repository)
        {
        }
    }
}
