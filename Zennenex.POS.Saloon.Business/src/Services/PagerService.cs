using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Business.Shared;
using Zennenex.POS.Saloon.Data.Shared;

namespace Zennenex.POS.Saloon.Business.Services
{
    /// <summary>
    /// Generic entity operations for Pager with no rules of its own. The repository comes in
    /// through the constructor.
    /// </summary>
    public class PagerService : GenericEntityService<Pager, IPagerRepository>, IPagerService
    {
        public PagerService(IPagerRepository repository) : base(repository)
        {
        }
    }
}
