/*
 * Declares adding regions, listing all, fetching one by id and checking whether an id exists.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IRegionService
    {
        Region AddWithIdentity(Region region);
        List<Region> GetAll();
        Region Get(int id);
        bool Exists(int id);
    }
}
