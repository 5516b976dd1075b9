/*
 * Session data access that inherits all its behavior from the generic base repository over
 * ZennenexDbContext.
 */
using Zennenex.POS.Data.Model;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Session
{
    public class SessionRepository : Base.Repository<Entity.Session>, ISessionRepository
    {
        public SessionRepository(ZennenexDbContext context) : base(context)
        {
        }
    }
}
