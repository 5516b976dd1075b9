/*
 * Repository for TempFacture entities over TempFactureContext; every operation comes from
 * GenericEntityRepository.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.TempFactures.Data.Shared;
using Zennenex.POS.TempFactures.Model;
using System.Linq.Expressions;

namespace Zennenex.POS.TempFactures.Data.SqlServer
{
    internal class TempFactureRepository : GenericEntityRepository<TempFacture, TempFactureContext>,
        ITempFactureRepository
    {
    }
}
