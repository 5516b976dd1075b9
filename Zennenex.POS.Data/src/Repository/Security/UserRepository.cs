/*
 * Reads USERS rows by name, by name and password, by id, or by permission. It also sets a user's
 * login token and logged-in flag through Update.
 */
using System;
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Security
{
    public class UserRepository : Base.Repository <USERS>, IUserRepository
    {

        public UserRepository(ZennenexDbContext context) : base(context)
        {
        }

        public USERS GetUserByName(string username)
        {
            // If several users share the name, the first row GetMany yields is returned; if none
            // matches, the result is null.
            return GetMany(o => o.USERS_NAME_VC == username).FirstOrDefault();
        }

        public USERS GetUserByNameAndPassword(string username, string password)
        {
            return GetMany(o => o.USERS_NAME_VC == username && o.USERS_PASSWORD_VC == password).FirstOrDefault();
        }

        public USERS GetUserById(int id)
        {
            return Get(id);
        }

        /// <summary>
        /// Users whose group holds the given permission of the given permission category.
        /// </summary>
        public System.Collections.Generic.IEnumerable<USERS> GetUserList(int permissionCategoryId, int permissionId)
        {
            // Distinct removes repeats when a group holds the same permission in more than one
            // row. ToList runs the query before returning.
            return (from u in Context.USERS
                    join g in Context.PERMISSION_OF_USER_GROUP on u.USER_GROUP_ID equals g.USER_GROUP_ID
                    join p in Context.PERMISSION on g.PERMISSION_ID equals p.PERMISSION_ID
                    where p.PERMISSION_ID == permissionId && p.PERMISSION_CATEGORY_ID == permissionCategoryId
                    select u).Distinct().ToList();
        }

        public void UpdateToken(USERS user)
        {
            // Each call replaces the token with a new random Guid.
            user.LoginToken = Guid.NewGuid();
            Update(user);
        }

        public void SetUserStateToLoggedIn(USERS user)
        {
            user.USERS_LOGIN_BL = true;
            Update(user);
        }
    }
}
