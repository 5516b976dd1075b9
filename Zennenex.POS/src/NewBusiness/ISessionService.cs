/*
 * Session operations: requesting a session for a device and user, closing sessions and finding a
 * session by token.
 */
using System;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness
{
    public interface ISessionService : IBaseService<Session>
    {
        Session RequestSession(int deviceId, int userId, string appNameAndVersion, bool allowMultipleSessionPerUser = false);
        /// <summary>
        /// Closes a given session; a second overload closes a session found by user id and device
        /// id.
        /// </summary>
        void CloseUserSession(Session session, SessionCloseTypeEnum sessionCloseType,
            bool killAllUserSession = false);
        void CloseUserSession(int userId, int deviceId, SessionCloseTypeEnum sessionCloseType, bool killAllUserSession = false);
        Session GetSessionByToken(Guid token);
    }
}
