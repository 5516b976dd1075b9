/*
 * Serves legacy inventory Currency entities through the generic entity service over
 * ICurrencyRepository and adds no members.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class CurrencyService : GenericEntityService<Currency, ICurrencyRepository>, ICurrencyService
    {
        public CurrencyService(ICurrencyRepository repository)
            : base(repository)
        {
        }
    }
}
