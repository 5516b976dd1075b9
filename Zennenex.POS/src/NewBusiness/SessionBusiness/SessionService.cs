/*
 * Opens and closes user sessions and announces every closed session over RabbitMQ. RequestSession
 * reads all alive sessions (those with no logout, expiry or kill time) and closes the ones its
 * rules select. It then reuses or creates a session and saves, and the close notices go out only
 * after the save. Both CloseUserSession overloads end in the id-based one, which closes the
 * matching alive sessions, saves and notifies. The RabbitMQ configuration is built once and kept
 * in a static field shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Data;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.RabbitMQ.Sender;
using Zennenex.RabbitMQ.Sender.DTO;
using Zennenex.RabbitMQ.Sender.Producers;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;
using Zennenex.Utility.LogManager;
using System.Reflection;
using Zennenex.RabbitMQ.Sender.Connections;

namespace Zennenex.POS.NewBusiness.SessionBusiness
{
    public class SessionService : BaseService<Session>, ISessionService
    {

        private static Configuration _configuration;
        /// <summary>
        /// While this flag is true, as set here, RequestSession closes every alive session of the
        /// user and creates a new one.
        /// </summary>
        private bool _generateNewSessionOnEachRequest = true;
        /// <summary>
        /// This limit counts distinct devices that hold alive sessions, not the sessions
        /// themselves.
        /// </summary>
        private int _maxAliveSessionCount = 500;

        /// <summary>  
        /// Request a new session for specific device and user  
        /// </summary>  
        /// <param name="deviceId">Id of the device that is requsting a session</param>  
        /// <param name="userId">Id of the user that is requsting a session</param>  
        public Session RequestSession(int deviceId, int userId, string appNameAndVersion, bool allowMultipleSessionPerUser = false)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {

                Session session = null;
                var aliveSessionList =
                    uow.Session.GetMany(s => s.LogoutTime == null && s.ExpiryTime == null && s.KillTime == null).ToList();

                // Distinct devices are counted before any session is closed, so the requesting
                // user's soon-to-close sessions still count toward the limit.
                var aliveDeviceCount =
                    aliveSessionList
                        .GroupBy(s => s.DeviceId)
                        .Count();
                var userAliveSessions =
                    aliveSessionList
                        .Where(s => s.UserId == userId).ToList();

                var killCurrentSession = aliveDeviceCount < _maxAliveSessionCount;

                // When the new-session flag is off, a session is closed if multiple sessions are
                // not allowed and it is on another device, or if the device limit is reached and
                // it is on this device. Example: with the flag off, the limit not reached and
                // sessions on devices 3 and 7, a request from device 3 closes only the session on
                // 7 and reuses the one on 3.
                var closingSession = userAliveSessions
                    .Where(s => _generateNewSessionOnEachRequest
                                || !(allowMultipleSessionPerUser || s.DeviceId == deviceId)
                                || !killCurrentSession && s.DeviceId == deviceId
                    ).ToList();

                uow.Session.CloseSessions(closingSession, SessionCloseTypeEnum.Automatic);

                var existedSession = userAliveSessions
                    .FirstOrDefault(s => s.DeviceId == deviceId
                                         && !closingSession.Exists(e => s.Token == e.Token));

                // When 500 or more devices hold alive sessions and there is nothing to reuse, the
                // request fails. The exception is thrown before Save is reached.
                if (!_generateNewSessionOnEachRequest && existedSession != null)
                {
                    session = existedSession;
                }
                else if (aliveDeviceCount < _maxAliveSessionCount)
                {
                    session = uow.Session.CreateNewSession(deviceId, userId, appNameAndVersion);
                }
                else
                {
                    throw new Exception("تعداد دستگاههای متصل به نرم افزار به حداکثر رسیده است.");
                }
                uow.Save();
                // Notices are published after Save, so they describe closings that are already
                // stored.
                NotifySessionClosed(closingSession);
                return session;
            }
        }

        private void NotifySessionClosed(IEnumerable<Session> sessionList)
        {
            RabbitMqConfiguration();
            foreach (var session in sessionList)
            {
                PublishChangeTableOfFacture(new SessionClosedDto()
                {
                    SessionId = session.Id,
                    Token = session.Token,
                    Closed = true
                });
            }
        }

        /// <summary>
        /// The configuration is created on first use only; later calls keep the existing one.
        /// </summary>
        private static void RabbitMqConfiguration()
        {
            if (_configuration == null)
            {
                var zennenexConnection = new ZennenexConnection();
                _configuration = new Configuration(zennenexConnection);
            }
        }

        /// <summary>
        /// Publish errors are logged and swallowed, so one failed notice neither stops the loop nor
        /// fails the session change that was already saved.
        /// </summary>
        private static void PublishChangeTableOfFacture(SessionClosedDto sessionClosedDto)
        {
            try
            {
                ((IProducer)new SessionProducer(_configuration.rabbitProducer)).Publish(sessionClosedDto);
            }
            catch (Exception e)
            {
                Logger.SaveError(e, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Resolves the token to a stored alive session in a short-lived unit of work, then closes
        /// sessions by that session's stored user and device ids. A null argument, or a token with
        /// no alive session, does nothing.
        /// </summary>
        public void CloseUserSession(Session session, SessionCloseTypeEnum sessionCloseType, bool killAllUserSession = false)
        {
            if (session == null) return;

            Session currentSession;
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                currentSession = uow.Session.FirstOrDefault(s => s.Token == session.Token && s.ExpiryTime == null && s.LogoutTime == null && s.KillTime == null);
            }

            if (currentSession != null)
            {
                CloseUserSession(currentSession.UserId, currentSession.DeviceId, sessionCloseType, killAllUserSession);
            }
        }

        public void CloseUserSession(int userId, int deviceId, SessionCloseTypeEnum sessionCloseType, bool killAllUserSession = false)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                // Setting killAllUserSession drops the device filter, which closes the user's
                // alive sessions on every device.
                var deviceUserSession =
                    uow.Session.GetMany(s => s.UserId == userId
                                             && (killAllUserSession || s.DeviceId == deviceId)
                                             && s.LogoutTime == null && s.ExpiryTime == null && s.KillTime == null)
                        .ToList();

                uow.Session.CloseSessions(deviceUserSession, sessionCloseType);
                uow.Save();
                NotifySessionClosed(deviceUserSession);
            }
        }

        /// <summary>
        /// Matches by token alone, so closed sessions are returned too. The result is null when no
        /// session has the token.
        /// </summary>
        public Session GetSessionByToken(Guid token)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                return uow.Session.FirstOrDefault(s => s.Token == token);
            }
        }
    }
}
