/*
 * Gives access to TempFactureContainerDescription entities through TempFactureContext, taking all
 * data access from GenericEntityRepository with no members of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.TempFactures.Data.Shared;
using Zennenex.POS.TempFactures.Model;
using System.Linq.Expressions;

namespace Zennenex.POS.TempFactures.Data.SqlServer
{
    internal class TempFactureContainerDescriptionRepository : GenericEntityRepository<TempFactureContainerDescription, TempFactureContext>, 
        ITempFactureContainerDescriptionRepository
    {
    }
}
