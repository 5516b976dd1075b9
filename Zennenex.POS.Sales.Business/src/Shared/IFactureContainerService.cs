/*
 * FactureContainer entity contract; CreateFactureContainer takes lines, a double service tax
 * percent and int discount, delivery price and tax, returning a list.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IFactureContainerService : IEntityService<FactureContainer>
    {
        List<FactureContainer> CreateFactureContainer(List<FactureContainer> wares,double serviceTaxPercent, int discount, int deliveryPrice, int factureTax);
    }
}
