/*
 * Declares the inherited entity operations for discount card types, plus add and edit calls that
 * take the card type together with its DiscountCardTypeTime list.
 */
namespace Zennenex.POS.Members.Business.Shared
{
    using Infrastructure.BusinessLogic;
    using Model.Members.EntityModels;
    using System.Collections.Generic;

    public interface IDiscountCardTypeService : IEntityService<DiscountCardType>
    {
        DiscountCardType EditWithHours(DiscountCardType entity, List<DiscountCardTypeTime> times);
        DiscountCardType AddWithHours(DiscountCardType entity, List<DiscountCardTypeTime> times);
    }
}
