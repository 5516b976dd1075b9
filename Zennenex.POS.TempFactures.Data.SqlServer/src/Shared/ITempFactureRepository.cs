using Zennenex.Infrastructure.Data;
using Zennenex.POS.TempFactures.Model;

namespace Zennenex.POS.TempFactures.Data.Shared
{
    /// <summary>
    /// Adds no members; it lets the kernel bind this entity's repository by its own type.
    /// </summary>
    public interface ITempFactureRepository : IEntityRepository<TempFacture>
    {
    }
}
