/*
 * Gives access to TempFactureContainer entities over TempFactureContext, inheriting every
 * operation from GenericEntityRepository.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.TempFactures.Data.Shared;
using Zennenex.POS.TempFactures.Model;
using System.Linq.Expressions;

namespace Zennenex.POS.TempFactures.Data.SqlServer
{
    internal class TempFactureContainerRepository : GenericEntityRepository<TempFactureContainer, TempFactureContext>,
        ITempFactureContainerRepository
    {
    }
}
