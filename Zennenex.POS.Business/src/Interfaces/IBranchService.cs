/*
 * Contract for adding and updating Branch records, and for reading them all or one by integer id.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IBranchService
    {
        Branch Add(Branch branch);
        Branch Update(Branch branch);
        List<Branch> GetAll();
        Branch Get(int id);
    }
}
