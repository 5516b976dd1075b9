/*
 * Records logins as Session rows and closes them. A session counts as active while LogoutTime,
 * ExpiryTime and KillTime are all null. Closing a session sets one of these fields to the server
 * time, chosen by the close type, so it drops out of GetActiveSessions. Both CloseSession
 * overloads lead into CloseSessions. The history queries filter one user or one device by an
 * optional login-time range.
 */
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Security
{
    public class SessionRepository : Base.Repository <Session>, ISessionRepository
    {

        public SessionRepository(ZennenexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// LoginTime comes from the server clock, and each call gets a fresh random Guid token.
        /// </summary>
        public Session CreateNewSession(int deviceId, int userId, string appNameAndVersion)
        {
            var session = new Session()
            {
                DeviceId = deviceId,
                UserId = userId,
                LoginTime = Context.GetServerDateTime(),
                Token = Guid.NewGuid(),
                AppNameAndVersion = appNameAndVersion
            };

            Add(session);
            return session;
        }

        public void CloseSession(int sessionId, SessionCloseTypeEnum sessionCloseType)
        {
            // Loads the row by id and closes it under the same rules as the session-object
            // overload.
            var session = Get(sessionId);
            CloseSession(session, sessionCloseType);

        }

        public void CloseSession(Session session,SessionCloseTypeEnum sessionCloseType)
        {
            CloseSessions(new List<Session>() { session }, sessionCloseType);
        }

        public void CloseSessions(IEnumerable<Session> sessionList, SessionCloseTypeEnum sessionCloseType)
        {
            // دریافت زمان سرور
            var serverDateTime = Context.GetServerDateTime();

            foreach (var session in sessionList)
            {
                // بروزرسانی زمان بسته شدن سشن
                switch (sessionCloseType)
                {
                    // A close type other than these three changes no time field, but the session
                    // is still passed to Update.
                    case SessionCloseTypeEnum.Expired:
                        session.ExpiryTime = serverDateTime;
                        break;

                    case SessionCloseTypeEnum.Killed:
                        session.KillTime = serverDateTime;
                        break;

                    case SessionCloseTypeEnum.Logout:
                        session.LogoutTime = serverDateTime;
                        break;
                }

                // ذخیره بروزرسانی
                Update(session);
            }
        }

        public IEnumerable<Session> GetActiveSessions()
        {
            return GetMany(s => s.LogoutTime == null && s.ExpiryTime == null && s.KillTime == null);
        }

        public IEnumerable<Session> GetUserHistory(int userId, DateTime? fromDate = null, DateTime? toDate = null)
        {
            // A null bound is not applied, and the bounds that are given are inclusive; passing
            // only fromDate returns logins at or after it.
            return GetMany(s => s.UserId == userId && (fromDate == null || s.LoginTime >= fromDate) &&
                                (toDate == null || s.LoginTime <= toDate));
        }

        public IEnumerable<Session> GetDeviceHistory(int deviceId, DateTime? fromDate = null, DateTime? toDate = null)
        {
            return GetMany(s => s.DeviceId == deviceId && (fromDate == null || s.LoginTime >= fromDate) &&
                                (toDate == null || s.LoginTime <= toDate));
        }
    }
}
