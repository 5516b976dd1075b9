/*
 * Contract with one read: the full list of discount groups.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IDiscountGroupService
    {
        List<DiscountGroup> GetAll();
    }
}
