/*
 * Declares adding ware categories in two ways, updating them, listing all, fetching one by id and
 * checking whether an id exists.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IWareCategoryService
    {
        WareCategory Add(WareCategory wareCategory);
        WareCategory AddWithIdentity(WareCategory wareCategory);
        WareCategory Update(WareCategory wareCategory);
        List<WareCategory> GetAll();
        WareCategory Get(int id);
        bool Exists(int id);
    }
}
