/*
 * Stores the given session in the static ConsoleSession of the base data context.
 */
using Zennenex.POS.Entity;

namespace Zennenex.POS.NewBusiness
{
    public static class DataLayerInitializationService
    {
        public static void SetConsoleSession(Session session)
        {
            Data.Context.BaseDbContext.ConsoleSession = session;
        }
    }
}
