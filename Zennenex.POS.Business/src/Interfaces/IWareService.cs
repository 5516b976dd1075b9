/*
 * Declares adding wares in two ways, updating them, listing all, fetching one by id and checking
 * whether an id exists.
 */
using System.Collections.Generic;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IWareService
    {
        Ware Add(Ware Ware);
        Ware AddWithIdentity(Ware Ware);
        Ware Update(Ware Ware);
        List<Ware> GetAll();
        Ware Get(int id);
        bool Exists(int id);
    }
}
