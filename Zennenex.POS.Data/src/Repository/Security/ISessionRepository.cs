/*
 * Declares the Session lifecycle and history. It opens a session for a device and user, closes one
 * by id or entity or a batch at once with a SessionCloseTypeEnum reason, and lists active or past
 * sessions.
 */
using Zennenex.POS.Entity;
using Zennenex.Infrastructure.Enums;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository.Security
{
    public interface ISessionRepository : Base.IRepository<Session>
    {
        Session CreateNewSession(int deviceId, int userId, string appNameAndVersion);
        void CloseSession(int sessionId, SessionCloseTypeEnum sessionCloseType);
        void CloseSession(Session session, SessionCloseTypeEnum sessionCloseType);
        void CloseSessions(IEnumerable<Session> sessionList, SessionCloseTypeEnum sessionCloseType);
        IEnumerable<Session> GetActiveSessions();
        /// <summary>
        /// Both date bounds default to null, so callers may pass only a user id.
        /// </summary>
        IEnumerable<Session> GetUserHistory(int userId, DateTime? fromDate = null, DateTime? toDate = null);
        IEnumerable<Session> GetDeviceHistory(int deviceId, DateTime? fromDate = null, DateTime? toDate = null);
    }
}
