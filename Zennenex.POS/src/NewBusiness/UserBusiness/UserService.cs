/*
 * Looks up users and records logins, with each method using its own unit of work. The methods that
 * take a session bind the unit of work to it; the name lookups used before and outside a login do
 * not.
 */
using System.Collections.Generic;
using Zennenex.POS.Data;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.NewBusiness.UserBusiness
{
    public class UserService : BaseService<USERS>, IUserService
    {
        public USERS GetUserByName(string username)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                return uow.User.GetUserByName(username);
            }
        }

        /// <summary>
        /// The password must already be transformed by UserClass.GetIncome, as the logout path
        /// passes it.
        /// </summary>
        public USERS GetUserByNameAndPassword(string username, string password)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                return uow.User.GetUserByNameAndPassword(username, password);
            }
        }

        public USERS GetUserById(Session session, int id)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return uow.User.GetUserById(id);
            }
        }

        public IEnumerable<USERS> GetUserList(Session session, int permissionCategoryId, int permissionId)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return uow.User.GetUserList(permissionCategoryId, permissionId);
            }
        }

        /// <summary>
        /// Marks the user as logged in and updates the token on the given entity, saves both
        /// changes in one call, and returns the same instance.
        /// </summary>
        public USERS UpdateLoginInfo(Session session, USERS user)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                uow.User.SetUserStateToLoggedIn(user);
                uow.User.UpdateToken(user);
                uow.Save();
                return user;
            }
        }
    }
}
